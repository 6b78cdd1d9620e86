/*
 * Exposes an account's validity end date and freeze settings by forwarding each get and set
 * straight to the chartofaccounts object, with no caching or checks here. Dates and remarks pass
 * through unchanged; only the freeze flag is translated between the base-layer yes/no enum and the
 * SAPbobsCOM one.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using System;
    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    /// This class is a wrapper for ChartOfAccounts Sap object.
    /// </summary>
    partial class ChartOfAccountsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ChartOfAccounts
    {
        public DateTime ValidTo
        {
            get
            {
                return chartofaccounts.ValidTo;
            }

            set
            {
                chartofaccounts.ValidTo = value;
            }
        }

        public string ValidRemarks
        {
            get
            {
                return chartofaccounts.ValidRemarks;
            }

            set
            {
                chartofaccounts.ValidRemarks = value;
            }
        }

        /// <summary>
        /// Both directions go through Wrapper.ConvertEnum, so callers see only the base-layer enum
        /// and the SAP object receives only its own.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum FrozenFor
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(chartofaccounts.FrozenFor);
            }

            set
            {
                // The value is boxed to object before conversion.
                chartofaccounts.FrozenFor = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }

        /// <summary>
        /// FrozenFrom and FrozenTo are forwarded independently; nothing here checks their order or
        /// ties them to FrozenFor.
        /// </summary>
        public DateTime FrozenFrom
        {
            get
            {
                return chartofaccounts.FrozenFrom;
            }

            set
            {
                chartofaccounts.FrozenFrom = value;
            }
        }

        public DateTime FrozenTo
        {
            get
            {
                return chartofaccounts.FrozenTo;
            }

            set
            {
                chartofaccounts.FrozenTo = value;
            }
        }

        public string FrozenRemarks
        {
            get
            {
                return chartofaccounts.FrozenRemarks;
            }

            set
            {
                chartofaccounts.FrozenRemarks = value;
            }
        }
    }
}
