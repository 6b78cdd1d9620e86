using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    /// <summary>
    /// Reads the lines of the daily log file that belong to one print request.
    /// </summary>
    public static class RequestStepsRawLog
    {
        /// <summary>
        /// Upper bound on lines shown, guards against runaway files.
        /// </summary>
        public const int MaxLines = 5000;

        public static string LogsDirectory
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "CylaLia", "CT Label Printing", "Logs");
            }
        }

        public static string FileFor(DateTime date)
        {
            return Path.Combine(LogsDirectory, string.Format("CTLP.{0:yyyy.MM.dd}.log", date));
        }

        /// <summary>
        /// Extracts every log line (plus continuation lines that do not start with
        /// a date) that references the given request id. False when the daily file
        /// does not exist, text carries the matched lines joined by newlines.
        /// </summary>
        public static bool TryRead(DateTime date, long requestId, out string text, out string path, out bool truncated)
        {
            path = FileFor(date);
            text = string.Empty;
            truncated = false;

            if (!File.Exists(path))
                return false;

            // Matches both the [id] and [id/R] forms; the brackets stop 12 from matching inside
            // [123].
            var idPattern = new Regex(string.Format(@"\[{0}(/R)?\]", requestId), RegexOptions.Compiled);
            // Lines starting with a date open a new entry; any other line continues the previous
            // one.
            var lineStart = new Regex(@"^\d{4}-\d{2}-\d{2}", RegexOptions.Compiled);

            var kept = new List<string>();
            var inBlock = false;

            // FileShare.ReadWrite allows reading while the logger still has the file open for
            // writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // A dated line re-decides the block, so continuation lines are kept only after
                    // a matching entry.
                    if (lineStart.IsMatch(line))
                        inBlock = idPattern.IsMatch(line);
                    else if (!inBlock)
                        continue;

                    if (inBlock)
                    {
                        // Stops at the limit and sets truncated rather than silently dropping the
                        // rest.
                        if (kept.Count >= MaxLines)
                        {
                            truncated = true;
                            break;
                        }
                        kept.Add(line);
                    }
                }
            }

            text = string.Join(Environment.NewLine, kept);
            return true;
        }
    }
}
