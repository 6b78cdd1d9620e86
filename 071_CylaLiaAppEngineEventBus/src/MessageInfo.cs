/*
 * Holds one message ID and the step names recorded for it, in call order. Touch appends under a
 * private lock so concurrent calls don't overlap list writes.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CylaLia.AppEngine.EventBus
{
    public class MessageInfo
    {
        private object _lock = new object();
        public string MessageID { get; set; }
        public List<string> ConfirmationsSteps { get; set; }

        public MessageInfo()
        {
            this.ConfirmationsSteps = new List<string>();
        }

        internal void Touch(string stepName)
        {
            lock (_lock)
            {
                this.ConfirmationsSteps.Add(stepName);
            }


        }
    }
}
