using NLog;
using System;
using System.Collections.Generic;
using System.Text;

namespace CylaLia.Core2.Exceptions
{
    /// <summary>
    /// Collects the errors of a run (installation, translations, data layer) and writes them to the
    /// log; GetErrors returns them numbered. Core2 has no SAP client window, so "display" means the log.
    /// </summary>
    public class ExceptionHandler
    {
        private static List<string> errors;
        private static Logger logger;

        static ExceptionHandler()
        {
            logger = LogManager.GetLogger("GlobalNLogger");
            errors = new List<string>();
        }

        public static int Count
        {
            get { return errors.Count; }
        }

        public static void RegisterMessageInEventLog(string message)
        {
            logger.Info(message);
        }

        public static void RegisterError(string errorMessage, bool writeToEventLog)
        {
            RegisterError(errorMessage, writeToEventLog, null);
        }

        /// <summary>
        /// The error is kept for GetErrors; written at Error level when writeToEventLog is set, else at Info.
        /// </summary>
        public static void RegisterError(string errorMessage, bool writeToEventLog, Exception exception)
        {
            errors.Add(errorMessage);
            if (writeToEventLog)
                logger.Error(exception, errorMessage);
            else
                logger.Info(errorMessage);
        }

        public static void RegisterErrorAndDisplay(string errorMessage, bool writeToEventLog, Exception exception)
        {
            RegisterError(errorMessage, writeToEventLog, exception);
        }

        /// <summary>
        /// Numbered from 1, one per line; the list is emptied afterwards when clearStack is set.
        /// </summary>
        public static string GetErrors(bool clearStack)
        {
            StringBuilder stringBuilder = new StringBuilder();
            int i = 1;
            foreach (string error in errors)
            {
                stringBuilder.AppendLine(string.Format("{0}: {1}", i++, error));
            }
            if (clearStack)
            {
                errors.Clear();
            }
            return stringBuilder.ToString();
        }

        public static void DisplayException(string errorMessage, Exception exception, bool diConnectionOnly = false)
        {
            logger.Error(exception, errorMessage);
        }
    }
}
