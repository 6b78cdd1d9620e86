/*
 * Attribute that records a single SAP Business One UI event type from the SAPbouiCOM BoEventTypes
 * enumeration.
 */
namespace CylaLia.Core.UI.Attributes
{
    using SAPbouiCOM;
    using System;

    public class EventType : Attribute
    {
        public BoEventTypes TypeOfEvent { get; set; }

        public EventType(BoEventTypes eventType)
        {
            TypeOfEvent = eventType;
        }
    }
}
