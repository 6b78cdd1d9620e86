/*
 * Exposes company administration settings by reading and writing the shared admininfo object
 * directly, with no cached copy, so each get reflects the current admininfo value. Yes/no flags
 * are converted in both directions between this layer's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum via
 * Wrapper.Wrapper.ConvertEnum.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        public BoYesNoEnum EnableBranches
        {
            // The getter converts from the SAPbobsCOM enum and the setter converts back, so
            // callers never handle SAPbobsCOM types.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.EnableBranches); }
            set
            {
                admininfo.EnableBranches = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public BoYesNoEnum IEMandatoryValidation
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.IEMandatoryValidation); }
            set
            {
                admininfo.IEMandatoryValidation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum EnablePaymentDueDates
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.EnablePaymentDueDates); }
            set
            {
                admininfo.EnablePaymentDueDates = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// The value is passed through without a range check here.
        /// </summary>
        public int MaximumNumberOfDaysForDueDate
        {
            get { return admininfo.MaximumNumberOfDaysForDueDate; }
            set { admininfo.MaximumNumberOfDaysForDueDate = value; }
        }

        /// <summary>
        /// The string passes to admininfo as given, with no check in this code.
        /// </summary>
        public string AliasName
        {
            get { return admininfo.AliasName; }
            set { admininfo.AliasName = value; }
        }
    }
}
