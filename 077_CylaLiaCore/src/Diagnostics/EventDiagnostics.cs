/*
 * Records SAP Business One UI events in one static, process-wide list, but only while EnableCache
 * is true. Each Register overload copies its event object's fields onto a new EventInfo stamped
 * with DateTime.Now. Callers read the live list through GetEvents and empty it with Clear.
 */
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.Core.Diagnostics
{
    public class EventDiagnostics
    {
        /// <summary>
        /// Shared by all Register overloads; the static constructor creates it before any member
        /// runs and nothing else assigns it.
        /// </summary>
        static List<EventInfo> Events;
        static EventDiagnostics()
        {
            Events = new List<EventInfo>();
            // by default continer cache is disabled, because we do not want to introduce something that will change or slow the default mode of operation.
            EnableCache = false;
        }

        /// <summary>
        /// Returns the list itself rather than a copy, so callers see later registrations, and a
        /// Clear empties what they hold too.
        /// </summary>
        public static List<EventInfo> GetEvents()
        {
            return Events;
        }

        public static void Clear()
        {
            Events.Clear();
        }
        /// <summary>
        /// Checked on every Register call; turning it off stops new entries but keeps those already
        /// stored.
        /// </summary>
        public static bool EnableCache { get; set; }
        internal static void Register(string formUID, ItemEvent itemEvent)
        {
            if (EnableCache)
            {
                // Only this overload copies ItemChanged; the event type enum is stored as its name
                // string.
                var e = new EventInfo() { Type = EventInfoType.itemEvent, FormUID = formUID, TypeEx = itemEvent.FormTypeEx, ItemUID = itemEvent.ItemUID, Row = itemEvent.Row, Before = itemEvent.BeforeAction, EventType = itemEvent.EventType.ToString(), Date = DateTime.Now, ItemChanged = itemEvent.ItemChanged, ColUID = itemEvent.ColUID }; Events.Add(e);

            }
        }

        internal static void Register(BusinessObjectInfo businessObjectInfo)
        {
            if (EnableCache)
                Events.Add(new EventInfo() { Type = EventInfoType.DataEvent, FormUID = businessObjectInfo.FormUID, TypeEx = businessObjectInfo.FormTypeEx, Before = businessObjectInfo.BeforeAction, EventType = businessObjectInfo.EventType.ToString(), Date = DateTime.Now });
        }

        internal static void Register(MenuEvent pVal)
        {
            // The menu's MenuUID goes into FormUID; EventType stays null and Row stays zero.
            if (EnableCache)
                Events.Add(new EventInfo() { Type = EventInfoType.MenuEvent, FormUID = pVal.MenuUID, Before = pVal.BeforeAction, Date = DateTime.Now });
        }

        internal static void Register(ContextMenuInfo itemEvent)
        {
            // Right-click entries carry ItemUID, Row and ColUID like item events, but leave TypeEx
            // null.
            if (EnableCache)
                Events.Add(new EventInfo() { Type = EventInfoType.RightClick, FormUID = itemEvent.FormUID, ItemUID = itemEvent.ItemUID, Row = itemEvent.Row, Before = itemEvent.BeforeAction, EventType = itemEvent.EventType.ToString(), Date = DateTime.Now, ColUID = itemEvent.ColUID });

        }
    }
}
