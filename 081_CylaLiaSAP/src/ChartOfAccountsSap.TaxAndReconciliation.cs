/*
 * Exposes the external code, rate-conversion, tax-liable, tax-exempt, account-type and
 * reconciliation-number values of the wrapped chartofaccounts object through DI.ChartOfAccounts,
 * reading and writing that object directly with no state of its own. Enum values cross between the
 * DI and SAPbobsCOM enum types through Wrapper.ConvertEnum in each direction.
 */
#pragma warning disable 1591

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    using DI = CylaLia.BaseLayer.DI;
    using SBO = SAPbobsCOM;

    partial class ChartOfAccountsSap : BaseCOMBridge, DI.ChartOfAccounts
    {
        public string ExternalCode
        {
            set
            {
                chartofaccounts.ExternalCode = value;
            }
            get
            {
                // The cast to string lets a null value pass through but throws
                // InvalidCastException for a value of any other type.
                return (string)chartofaccounts.ExternalCode;
            }
        }
        public DI.BoYesNoEnum RateConversion
        {
            set
            {
                // The setter converts to the SAPbobsCOM enum and the getter converts back to the
                // DI enum before casting; TaxLiableAccount, TaxExemptAccount and AccountType use
                // the same pair.
                chartofaccounts.RateConversion = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
            get
            {
                return (DI.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<DI.BoYesNoEnum>(chartofaccounts.RateConversion);
            }
        }
        public DI.BoYesNoEnum TaxLiableAccount
        {
            set
            {
                chartofaccounts.TaxLiableAccount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
            get
            {
                return (DI.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<DI.BoYesNoEnum>(chartofaccounts.TaxLiableAccount);
            }
        }
        public DI.BoYesNoEnum TaxExemptAccount
        {
            set
            {
                chartofaccounts.TaxExemptAccount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
            get
            {
                return (DI.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<DI.BoYesNoEnum>(chartofaccounts.TaxExemptAccount);
            }
        }
        /// <summary>
        /// Both reconciliation numbers are read-only, with no setter offered.
        /// </summary>
        public int ExternalReconNo
        {
            get
            {
                return (int)chartofaccounts.ExternalReconNo;
            }
        }
        public int InternalReconNo
        {
            get
            {
                return (int)chartofaccounts.InternalReconNo;
            }
        }
		public DI.BoAccountTypes AccountType
		{
			set
            {
                chartofaccounts.AccountType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAccountTypes>(value);
			}
			get
            {
                return (DI.BoAccountTypes) Wrapper.Wrapper.ConvertEnum<DI.BoAccountTypes>(chartofaccounts.AccountType);
			}
		}
    }
}
