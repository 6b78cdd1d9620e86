using System;
using System.IO;
using System.Text;
using NLog;

namespace CylaLia.LabelPrinting.Core
{
    /// <summary>
    /// The printing service's log: the NLog logger every part writes to, the request timing log, and the
    /// texts of its statements (exception, trace, warning and the request banners).
    /// </summary>
    public class PrintingServiceLog : SingletonBaseClass<PrintingServiceLog>
    {
        public Logger Logger { get; } = LogManager.GetLogger("PrintingService");
        public Logger RequestTimer { get; } = LogManager.GetLogger("RequestTimer");

        private PrintingServiceLog()
        {
        }

        /// <summary>The service's log folder under the given data folder; created when missing.</summary>
        public string CreateFolder(string app)
        {
            var path = Path.Combine(app, "CylaLia", "CT Label Printing", "Logs");
            Directory.CreateDirectory(path);
            return path;
        }

        public string PrepareStatement(Exception ex)
        {
            return PrepareStatement(ex, null);
        }

        /// <summary>The message, then each exception of the chain with its type and stack.</summary>
        public string PrepareStatement(Exception ex, string message)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(message)) sb.AppendLine(message);
            for (var e = ex; e != null; e = e.InnerException)
                sb.AppendLine($"{e.GetType().FullName}: {e.Message}").AppendLine(e.StackTrace);
            return sb.ToString();
        }

        public string PrepareTraceStatement(string message)
        {
            return message;
        }

        public string PrepareTraceStatement(string message, string title)
        {
            return $"[{title}] {message}";
        }

        public string PrepareTraceStatement(string message, string title, int code, string location, string method)
        {
            return $"[{title}] {message} (code {code}, {method} in {location})";
        }

        public string PrepareWarnStatement(string message, string title)
        {
            return $"[{title}] warning: {message}";
        }

        public string PrepareRequestStartBanner(string title, long requestId, string request)
        {
            return $"===== {title} {requestId} ===== {request}";
        }

        public string PrepareRequestEndBanner(string title, long requestId, string result)
        {
            return $"===== {title} {requestId} ===== {result}";
        }
    }
}
