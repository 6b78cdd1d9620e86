/*
 * Exposes an activity's timing, closing and contact fields by reading and writing straight through
 * to the held activity object, with no local storage or checks. Only Closed needs translation,
 * between the local yes/no enum and the SAPbobsCOM one.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ActivitySap : BaseCOMBridge, Activity

    {
        public DateTime ActivityTime
        {
            get { return activity.ActivityTime; }

            set { activity.ActivityTime = value; }
        }

        public DateTime StartDate
        {
            get { return activity.StartDate; }

            set { activity.StartDate = value; }
        }

        /// <summary>
        /// Each get or set converts through Wrapper.ConvertEnum, in opposite directions, instead of
        /// passing the value through unchanged.
        /// </summary>
        public BoYesNoEnum Closed
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activity.Closed); }

            set { activity.Closed = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public DateTime CloseDate
        {
            get { return activity.CloseDate; }

            set { activity.CloseDate = value; }
        }

        public string Phone
        {
            get { return activity.Phone; }

            set { activity.Phone = value; }
        }

        public string Fax
        {
            get { return activity.Fax; }

            set { activity.Fax = value; }
        }
    }
}
