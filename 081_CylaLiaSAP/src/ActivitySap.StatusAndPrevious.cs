using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using System;

namespace CylaLia.SAP
{
    partial class ActivitySap : CylaLia.SAP.BaseCom.BaseCOMBridge, Activity
    {
        /// <summary>
        /// Gets or sets the ID of the previous activity
        /// </summary>
        public int PreviousActivity { get { return activity.PreviousActivity; } set { activity.PreviousActivity = value; } }

        /// <summary>
        /// Gets or sets the activity country
        /// </summary>
        public string Country { get { return activity.Country; } set { activity.Country = value; } }

        /// <summary>
        /// Gets or sets the activity status
        /// </summary>
        public int Status { get { return activity.Status; } set { activity.Status = value; } }

        /// <summary>
        /// Gets or sets the value that controls whether the task will be included in the resource's free/busy calculations as a tentative activity
        /// </summary>
        public BoYesNoEnum Tentativeflag { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activity.Tentativeflag); } set { activity.Tentativeflag = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }

        /// <summary>
        /// Gets or sets the end due date of the activity
        /// </summary>
        public DateTime EndDuedate { get { return activity.EndDuedate; } set { activity.EndDuedate = value; } }

        /// <summary>
        /// Gets or sets the type of the linked document
        /// </summary>
        public string DocTypeEx { get { return activity.DocTypeEx; } set { activity.DocTypeEx = value; } }

    }
}
