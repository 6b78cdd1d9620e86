/*
 * Passes the activity kind, type, location, start and end times and duration straight through to
 * the wrapped contacts object, with no caching.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    partial class ContactsSap : BaseCOMBridge, Contacts
    {
        /// <summary>
        /// Unlike the other properties here, Activity converts enums both ways: from the COM
        /// BoActivities on read, and back to it on write.
        /// </summary>
        public BoActivities Activity { get => Wrapper.Wrapper.ConvertEnum<BoActivities>(this.contacts.Activity); set => this.contacts.Activity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoActivities>(value); }
        public int ActivityType { get => this.contacts.ActivityType; set => this.contacts.ActivityType = value; }
        public int Location { get => this.contacts.Location; set => this.contacts.Location = value; }
        public System.DateTime StartTime { get => this.contacts.StartTime; set => this.contacts.StartTime = value; }
        public System.DateTime EndTime { get => this.contacts.EndTime; set => this.contacts.EndTime = value; }
        public double Duration { get => this.contacts.Duration; set => this.contacts.Duration = value; }
    }
}
