/*
 * Central static reporting point: it writes messages and errors through one of two NLog loggers,
 * can keep errors in an in-memory list, and on a UI connection can show them in the application's
 * status bar. When writeToEventLog is true, the Register methods use the global logger; otherwise
 * they use the file logger. The RegisterError overloads also append to the shared list, which
 * Count and GetErrors read and GetErrors can clear. Every log entry is prefixed with the
 * configured source name. The global-logger helpers swallow their own exceptions.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using NLog;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Backends.NLog;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace CylaLia.Core.Exceptions
{
    /// <summary>
    /// Applies PostSharp logging with the "extreeme" profile to the public members of this class
    /// only.
    /// </summary>
    [Log("extreeme", AttributeTargetTypes = "CylaLia.Core.Exceptions.ExceptionHandler", AttributePriority = -1, AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    public class ExceptionHandler
    {
        /// <summary>
        /// Holds errors added by RegisterError and RegisterErrorAndDisplay until GetErrors is
        /// called with clearStack set to true; nothing else removes entries.
        /// </summary>
        private static List<string> errors;
        /// <summary>
        /// Global logger, used when the caller asks for the event log.
        /// </summary>
        private static Logger logger;
        /// <summary>
        /// File logger, used by AddMessageToLogFileOnly.
        /// </summary>
        private static Logger fileLogger;

        static ExceptionHandler()
        {
            logger = LogManager.GetLogger("GlobalNLogger");
            fileLogger = LogManager.GetLogger("FileNLogger");
            errors = new List<string>();
        }

        public static int Count
        {
            get { return errors.Count; }
        }

        /// <summary>
        /// Logs an informational message without adding it to the error list.
        /// </summary>
        public static void RegisterMessage(string message, bool writeToEventLog)
        {
            if (writeToEventLog)
            {
                AddMessageToEventLog(message);
            }
            else
            {
                AddMessageToLogFileOnly(message);
            }
        }

        /// <summary>
        /// Creates the logs folder before writing. Unlike the global-logger helpers, this method
        /// has no try/catch, so a logger failure propagates to the caller.
        /// </summary>
        private static void AddMessageToLogFileOnly(string message)
        {
            PrepareEventLog();
            string AdditionalInfo = string.Empty;
            fileLogger.Info("{0}: {1}\n{2}", CoreConfiguration.ExceptaionHandler.SourceName, message, AdditionalInfo);
        }

        /// <summary>
        /// Always uses the global logger, after preparing the logs folder.
        /// </summary>
        public static void RegisterMessageInEventLog(string message)
        {
            AddMessageToEventLog(message, false);
        }

        /// <summary>
        /// The message is recorded in the list on both branches, so Count grows even when only the
        /// file log is written.
        /// </summary>
        public static void RegisterError(string errorMessage, bool writeToEventLog)
        {
            errors.Add(errorMessage);

            if (writeToEventLog)
            {
                AddErrorToEventLog(errorMessage);
            }
            else
            {
                AddMessageToLogFileOnly(errorMessage);
            }
        }

        /// <summary>
        /// On the file-only branch, only errorMessage is logged; the exception details reach the
        /// log only when writeToEventLog is true.
        /// </summary>
        public static void RegisterError(string errorMessage, bool writeToEventLog, Exception exception)
        {
            errors.Add(errorMessage);

            if (writeToEventLog)
            {
                AddErrorToEventLog(errorMessage, exception);
            }
            else
            {
                AddMessageToLogFileOnly(errorMessage);
            }
        }

        /// <summary>
        /// Logs to the global logger with exception details but leaves the error list, and
        /// therefore Count and GetErrors, unchanged.
        /// </summary>
        public static void RegisterErrorWithoutIncludeItIntoErrorsList(string errorMessage, Exception exception)
        {
            AddErrorToEventLog(errorMessage, exception);
        }

        public static void RegisterErrorAndDisplay(string errorMessage, bool writeToEventLog, Exception exception)
        {
            RegisterError(errorMessage, writeToEventLog, exception);
            // Status-bar text is shown only for a UIDI connection; other connection types only
            // log.
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                // The translated template receives the exception's message as its {0} argument.
                ConnectionHolder.Application.StatusBar.SetText(string.Format(Translation.GetTranslatedMessage("CT_PF_UnknownException_MoreDetailsInEventViewer_Error"), exception.Message), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
        }

        public static void ShowErrorInStatusBar(string errorMessage)
        {
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                ConnectionHolder.Application.StatusBar.SetText(errorMessage, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Does nothing when rslt.Success is true. Otherwise each error in rslt.Errors is recorded
        /// without exception details and sent to the status bar in turn.
        /// </summary>
        public static void RegisterErrorAndDisplay(Result rslt, bool writeToEventLog)
        {
            if (!rslt.Success)
            {
                foreach (var error in rslt.Errors)
                {
                    RegisterError(error.Message, writeToEventLog);
                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        ConnectionHolder.Application.StatusBar.SetText(error.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                    }
                }
            }
        }

        /// <summary>
        /// Numbers the entries from 1, one per line. For example, the list ["A", "B"] yields "1: A"
        /// and "2: B" on separate lines. An empty list yields an empty string.
        /// </summary>
        public static string GetErrors(bool clearStack)
        {
            StringBuilder stringBuilder = new StringBuilder();
            int i = 1;

            foreach (string error in errors)
            {
                stringBuilder.AppendLine(string.Format("{0}: {1}", i++, error));
            }

            // Clearing happens after the text is built, so the returned string still contains the
            // cleared entries.
            if (clearStack)
            {
                errors.Clear();
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Logs with details but does not add to the error list. The status bar is used unless
        /// diConnectionOnly is true, and the connection type is not checked here. Any failure,
        /// including a missing UI application, is swallowed.
        /// </summary>
        public static void DisplayException(string errorMessage, Exception exception, bool diConnectionOnly = false)
        {
            try
            {
                AddErrorToEventLog(errorMessage, exception);
                if (!diConnectionOnly)
                {
                    ConnectionHolder.Application.StatusBar.SetText(errorMessage, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ensures the logs folder under common application data exists, e.g.
        /// ...\CylaLia\ProcessForce\Logs. Failures such as missing rights are ignored, so later
        /// writes may still fail.
        /// </summary>
        private static void PrepareEventLog()
        {
            try
            {
                string allUsers = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var CommonPath = System.IO.Path.Combine(allUsers, "CylaLia");
                var ProductPath = System.IO.Path.Combine(CommonPath, "ProcessForce");
                var resultPath = System.IO.Path.Combine(ProductPath, "Logs");
                if (!Directory.Exists(resultPath))
                    Directory.CreateDirectory(resultPath);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes straight to the global logger without preparing the logs folder.
        /// </summary>
        private static void AddMessageToEventLog(string message)
        {
            try
            {
                string AdditionalInfo = string.Empty;
                logger.Info("{0}: {1}\n{2}", CoreConfiguration.ExceptaionHandler.SourceName, message, AdditionalInfo);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same output as the one-argument overload, but prepares the logs folder first.
        /// </summary>
        private static void AddMessageToEventLog(string message, bool Display)
        {
            try
            {
                PrepareEventLog();
                string AdditionalInfo = string.Empty;
                logger.Info("{0}: {1}\n{2}", CoreConfiguration.ExceptaionHandler.SourceName, message, AdditionalInfo);
            }
            catch
            {
            }
        }
        private static void AddErrorToEventLog(string errorMessage)
        {
            try
            {
                PrepareEventLog();
                string AdditionalInfo = string.Empty;
                logger.Error("{0}: {1}\n{2}", CoreConfiguration.ExceptaionHandler.SourceName, errorMessage, AdditionalInfo);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The result starts with an "Error message:" line. When exception is non-null, the full
        /// inner-exception chain follows, and the exception object is also passed to NLog so its
        /// layout can render it.
        /// </summary>
        private static void AddErrorToEventLog(string errorMessage, Exception exception)
        {
            try
            {
                StringBuilder message = new StringBuilder();

                message.AppendLine(string.Format("Error message: {0}", errorMessage));

                if (exception != null)
                    message.Append(ExtractExceptionDetails(exception));
                string AdditionalInfo = string.Empty;
                logger.Error(exception, "{0}: {1}\n{2}", CoreConfiguration.ExceptaionHandler.SourceName, message.ToString(), AdditionalInfo);
                // The folder is prepared only after the entry has been written.
                PrepareEventLog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks the InnerException chain from the outermost exception inward. For each level it
        /// writes the message and stack trace, then a dashed separator between blank lines. An
        /// exception with one inner exception therefore produces two blocks, outer first.
        /// </summary>
        private static string ExtractExceptionDetails(Exception exception)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendLine(string.Format("Exception message: {0}", exception.Message));
            stringBuilder.AppendLine(string.Format("Exception stack trace: {0}", exception.StackTrace));
            stringBuilder.AppendLine();
            stringBuilder.AppendLine("----------------------------------------");
            stringBuilder.AppendLine();

            Exception innerException = exception.InnerException;

            while (innerException != null)
            {
                stringBuilder.AppendLine(string.Format("Exception message: {0}", innerException.Message));
                stringBuilder.AppendLine(string.Format("Exception stack trace: {0}", innerException.StackTrace));
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("----------------------------------------");
                stringBuilder.AppendLine();

                innerException = innerException.InnerException;
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Calls to this method are kept only when the DEBUG symbol is defined. It shows a message
        /// box only on a UIDI connection.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DisplayMessageBox(string errorMessage, Exception exception)
        {
            if (ConnectionHolder.ConType == ConnectionType.UIDI)
            {
                ConnectionHolder.Application.MessageBox(string.Format("Error message: {0}\n\nException message: {1}\n\nStack trace: {2}", errorMessage, exception.Message, exception.StackTrace), 1, "Ok", "", "");
            }
        }
    }
}
