/*
 * Wraps a list of message strings for an event. The list reference is stored as given.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.Scales.Events
{
    public class ScaleMessageEventArgs : EventArgs
    {
        public ScaleMessageEventArgs(List<string> messages)
        {
            Messages = messages;
        }

        public List<string> Messages { get; private set; }
    }
}
