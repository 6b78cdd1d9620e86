/*
 * Exposes the subject, linked document, priority, details and activity kind of the wrapped
 * activity object as properties, reading and writing each straight through to it; enum values are
 * converted between the BaseLayer.DI and SAPbobsCOM types on every access.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class ActivitySap : BaseCOMBridge, BaseLayer.DI.Activity
    {
        public int Subject
        {
            get { return activity.Subject; }
            set { activity.Subject = value; }
        }

        public string DocType
        {
            get { return activity.DocType; }
            set { activity.DocType = value; }
        }

        /// <summary>
        /// Only a getter is exposed, so the document number can be read here but not assigned.
        /// </summary>
        public string DocNum
        {
            get { return activity.DocNum; }
        }

        public string DocEntry
        {
            get { return activity.DocEntry; }
            set { activity.DocEntry = value; }
        }

        public BaseLayer.DI.BoMsgPriorities Priority
        {
            // Nothing is stored on this class: each get and set runs Wrapper.ConvertEnum on the
            // spot, in opposite directions.
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoMsgPriorities>(activity.Priority); }
            set { activity.Priority = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMsgPriorities>(value); }
        }

        public string Details
        {
            get { return activity.Details; }
            set { activity.Details = value; }
        }

        public BaseLayer.DI.BoActivities Activity
        {
            // Same two-way enum conversion as Priority, here for the activity kind.
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoActivities>(activity.Activity); }
            set { activity.Activity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoActivities>(value); }
        }
    }
}
