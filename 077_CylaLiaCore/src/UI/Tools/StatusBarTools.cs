/*
 * Shows translated messages in the SAP Business One client status bar and writes them to the NLog
 * log. Each method resolves the message id through Translation, logs the text first and only then
 * writes to the status bar of ConnectionHolder.Application. With no connected application, a
 * message is logged but not displayed. Errors while logging or displaying are logged as warnings
 * and rethrown.
 */
using System;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using NLog;
using PostSharp.Patterns.Diagnostics;

using SAPbouiCOM;
namespace CylaLia.Core.UI.Tools
{
    public class StatusBarTools
    {
        /// <summary>
        /// All methods share this one logger, which is named after this class.
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        public static void DisplayMessage(string messageId)
        {
            try
            {
                _logger.Info(Translation.GetTranslatedMessage(messageId));
                // A null application means there is no client to show the text in. The method
                // returns quietly after the log entry is written.
                if (ConnectionHolder.Application == null)
                    return;
                ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage(messageId),
                    BoMessageTime.bmt_Short,
                    BoStatusBarMessageType.smt_Warning);
            }
            catch (Exception ex)
            {
                _logger.Warn(ex,Translation.GetTranslatedMessage(messageId));
                // A bare throw keeps the original stack trace after the warning is logged.
                throw;
            }
        }
        /// <summary>
        /// isError picks both the log level and the bar message type: Error and error, or else Info
        /// and success. The caller chooses how long the message is shown.
        /// </summary>
        public static void DisplayMessage(string messageId, BoMessageTime messageTime, bool isError)
        {
            try
            {
                if (isError)
                    _logger.Error(Translation.GetTranslatedMessage(messageId));
                else
                    _logger.Info(Translation.GetTranslatedMessage(messageId));
                if (ConnectionHolder.Application == null)
                    return;
                ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage(messageId),
                    messageTime,
                    isError
                        ? BoStatusBarMessageType.smt_Error
                        : BoStatusBarMessageType.smt_Success);
            }
            catch (Exception ex)
            {
                _logger.Warn(ex, Translation.GetTranslatedMessage(messageId));
                throw;
            }


        }
        /// <summary>
        /// The same parameters fill the text twice: NLog formats the log entry and string.Format
        /// builds the status bar text. For example, "Item {0} saved" with "A1" shows "Item A1
        /// saved". A placeholder index past the parameter count makes string.Format throw
        /// FormatException, which reaches the catch below.
        /// </summary>
        public static void DisplayMessage(string messageId, params object[] parameters)
        {
            try
            {
                _logger.Info(Translation.GetTranslatedMessage(messageId), parameters);
                if (ConnectionHolder.Application==null)
                    return;
                ConnectionHolder.Application.StatusBar.SetText(
                    string.Format(Translation.GetTranslatedMessage(messageId), parameters),
                    BoMessageTime.bmt_Short,
                    BoStatusBarMessageType.smt_Warning);
                }
            catch (Exception ex)
            {
                _logger.Warn(ex, Translation.GetTranslatedMessage(messageId), parameters);
                throw;
            }
         
        }
        /// <summary>
        /// This is the error counterpart of the single-argument DisplayMessage, still using the
        /// short display time.
        /// </summary>
        public static void DisplayErrorMessage(string messageId)
        {
            try
            {
                _logger.Error(Translation.GetTranslatedMessage(messageId));
                if (ConnectionHolder.Application == null)
                    return;
                ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage(messageId),
                    BoMessageTime.bmt_Short,
                    BoStatusBarMessageType.smt_Error);
            }
            catch (Exception ex)
            {
                _logger.Warn(ex, Translation.GetTranslatedMessage(messageId));
                throw;
            }
        }

        /// <summary>
        /// This follows the same formatting path as the parameterised DisplayMessage, but at Error
        /// level and as an error message.
        /// </summary>
        public static void DisplayErrorMessage(string messageId, params object[] parameters)
        {
            try
            {
                _logger.Error(Translation.GetTranslatedMessage(messageId), parameters);
                if (ConnectionHolder.Application == null)
                    return;
                ConnectionHolder.Application.StatusBar.SetText(
                    string.Format(Translation.GetTranslatedMessage(messageId), parameters),
                    BoMessageTime.bmt_Short,
                    BoStatusBarMessageType.smt_Error);

            }
            catch (Exception ex)
            {
                _logger.Warn(ex, Translation.GetTranslatedMessage(messageId),parameters);
                throw;
            }



        }
    }
}
