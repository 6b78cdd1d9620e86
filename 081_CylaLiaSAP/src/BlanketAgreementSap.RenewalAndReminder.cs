/*
 * Exposes the owner, renewal, reminder and remarks properties of a blanket agreement by reading
 * and writing the wrapped SAPbobsCOM object held in blanketagreement. Enum values are converted
 * between local and SAPbobsCOM enum types through Wrapper.ConvertEnum, while ints and strings pass
 * through unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;


namespace CylaLia.SAP
{
    partial class BlanketAgreementSap : BaseCOMBridge, BlanketAgreement
    {

        #region BlanketAgreement Members
        [Log(AttributePriority = 1000),LogException]
        public int Owner { get { return blanketagreement.Owner; } set { blanketagreement.Owner = ((value)); ;} }


        /// <summary>
        /// Read-only here: the getter converts the COM value to the local BoYesNoEnum, and no
        /// setter is defined.
        /// </summary>
        [Log(AttributePriority = 1000), LogException]        
        public BoYesNoEnum IgnorePricesInAgreement
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(blanketagreement.IgnorePricesInAgreement); }
        }


        /// <summary>
        /// Both directions convert, so reads and writes each map between SAPbobsCOM.BoYesNoEnum and
        /// the local type.
        /// </summary>
        [Log(AttributePriority = 1000), LogException]        
        public BoYesNoEnum Renewal { get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(blanketagreement.Renewal); } set { blanketagreement.Renewal = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); ;} }


        [Log(AttributePriority = 1000), LogException]        
        public BoRemindUnits RemindUnit { get { return Wrapper.Wrapper.ConvertEnum<BoRemindUnits>(blanketagreement.RemindUnit); } set { blanketagreement.RemindUnit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoRemindUnits>(value); ;} }


        /// <summary>
        /// The value goes to the COM object as given, with no range check in this accessor.
        /// </summary>
        [Log(AttributePriority = 1000), LogException]        
        public int RemindTime { get { return blanketagreement.RemindTime; } set { blanketagreement.RemindTime = ((value)); ;} }


        [Log(AttributePriority = 1000), LogException]        
        public string Remarks { get { return blanketagreement.Remarks; } set { blanketagreement.Remarks = ((value)); ;} }

        #endregion


    }

}
