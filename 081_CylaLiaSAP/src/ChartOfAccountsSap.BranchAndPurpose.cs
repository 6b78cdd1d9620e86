/*
 * Exposes the branch, VAT registration, account-purpose and validity fields of the
 * chart-of-accounts object held in the chartofaccounts field. Each property reads or writes that
 * object directly, with no caching or checks. Enum-typed properties pass through
 * Wrapper.ConvertEnum in both directions, mapping between the wrapper's own enum types and their
 * SAPbobsCOM counterparts.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ChartOfAccountsSap : BaseCOMBridge, ChartOfAccounts
    {
        public int BPLID
        {
            get
            {
                return chartofaccounts.BPLID;
            }

            set
            {
                chartofaccounts.BPLID = value;
            }
        }

        /// <summary>
        /// Read-only here, like VATRegNum: only a getter is exposed, unlike BPLID.
        /// </summary>
        public string BPLName
        {
            get
            {
                return chartofaccounts.BPLName;
            }
        }
        public string VATRegNum
        {
            get
            {
                return chartofaccounts.VATRegNum;
            }
        }
        public SPEDContabilAccountPurposeCode AccountPurposeCode
        {
            get
            {
                // Converts on every read, so the wrapper's SPEDContabilAccountPurposeCode must
                // stay convertible to and from the SAPbobsCOM enum.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SPEDContabilAccountPurposeCode>(chartofaccounts.AccountPurposeCode);
            }

            set
            {
                chartofaccounts.AccountPurposeCode = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SPEDContabilAccountPurposeCode>(value);
            }
        }

        public string ReferentialAccountCode
        {
            get
            {
                return chartofaccounts.ReferentialAccountCode;
            }

            set
            {
                chartofaccounts.ReferentialAccountCode = value;
            }
        }
        public BoYesNoEnum ValidFor
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.ValidFor);
            }

            set
            {
                // Writes convert the wrapper value to SAPbobsCOM.BoYesNoEnum first, since the
                // underlying object takes only that type.
                chartofaccounts.ValidFor = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public System.DateTime ValidFrom
        {
            get
            {
                return chartofaccounts.ValidFrom;
            }

            set
            {
                chartofaccounts.ValidFrom = value;
            }
        }
    }
}
