/*
 * Carries one recorded UI event: its category, form, item, column and row, before-action flag,
 * event type name and time. Fields the source event lacks keep their defaults.
 */
using System;

namespace CylaLia.Core.Diagnostics
{
    public class EventInfo
    {
        public EventInfoType Type { get; set; }
        public string TypeEx { get; set; }
        public String FormUID { get; set; }
        public bool ItemChanged { get; set; }
        public string ColUID { get; set; }
        public DateTime Date { get; set; }
        public string EventType { get; set; }
        public int Row { get; set; }
        public string ItemUID { get; set; }
        public bool Before { get; set; }
        public string CFL { get; set; }
    }
}
