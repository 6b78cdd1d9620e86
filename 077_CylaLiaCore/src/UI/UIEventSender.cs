/*
 * Sends UI events to an event server without waiting for a reply. The server name is built from
 * SAPPID, so SAPPID must be set before the first send. Each send runs on a background task, and
 * failures are logged rather than thrown.
 */
using CylaLia.Core.UI.PipeEvents;
using CylaLia.Core.UI.PipeEvents.Client;
using NLog;
using PostSharp.Patterns.Diagnostics;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CylaLia.Core.UI
{
    public class UIEventSender
    {
        /// <summary>
        /// The server name is built from this value, e.g. 42 gives "CylaLia.UI.EventServer_42"; if
        /// it is never set it stays 0.
        /// </summary>
        public static int SAPPID;

        internal const string ServerPassword = "UIEventServer";
        static Logger logger = LogManager.GetLogger("UIEventSender");

        [Log("detailed")]
        internal static string GetServerName()
        {
            string serverName = String.Format("CylaLia.UI.EventServer_{0}", SAPPID);
            return serverName;
        }

        public static void SendMessage(string eventType, string FormTypem, string FormUID)
        {
            // Puts the form type and UID into the parameter dictionary under the keys "FormTypeEx"
            // and "FormUID".
            SendMessage(eventType, new Dictionary<string, object> { { "FormTypeEx", FormTypem }, { "FormUID", FormUID } });
        }

        public static void SendMessage(string eventType, Dictionary<string, object> pairs)
        {
            // The caller returns at once, and errors never reach it: they are only logged.
            Task.Run(() =>
            {
                try
                {
                    var serverName = GetServerName();

                    // No response is awaited, and the sender field carries the same server name
                    // used as the target.
                    Message message = new Message
                    {
                        EventType = eventType,
                        WaitForResponse = false,
                        EventSender = serverName,
                        Parameters = pairs
                    };

                    EventClient.SendMessage(serverName, ServerPassword, message);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Event:" + eventType + " not transmitted");
                }
            });
        }
    }
}
