/*
 * Holds one recorded debug event: its kind, when it happened and an untyped payload.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core.Diagnostics
{
    public class DebugAction
    {
        public string ActionType { get; set; }
        public DateTime When { get; set; }
        public object Parameter { get; set; }
        
    }
}
