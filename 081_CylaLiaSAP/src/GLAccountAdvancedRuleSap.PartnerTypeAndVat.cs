/*
 * Exposes a GL account advanced rule from the SAPbobsCOM library through the CylaLia base-layer
 * interface by delegating every property to the wrapped glaccountadvancedrule object. String
 * properties pass straight through in both directions. Enum properties are translated between the
 * base-layer enum types and the matching SAPbobsCOM types by Wrapper.ConvertEnum on each read and
 * write.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    internal partial class GLAccountAdvancedRuleSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRule, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        #region GLAccountAdvancedRule Members

        public string WHOutgoingCenvatAccount
        {
            get
            {
                return glaccountadvancedrule.WHOutgoingCenvatAccount;
            }

            set
            {
                glaccountadvancedrule.WHOutgoingCenvatAccount = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum IsActive
        {
            get
            {
                // The getter converts the COM enum value into the base-layer type, and the setter
                // converts it back, so callers never handle SAPbobsCOM types.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(glaccountadvancedrule.IsActive);
            }

            set
            {
                glaccountadvancedrule.IsActive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoBusinessPartnerTypes BusinessPartnerType
        {
            get
            {
                // This uses the same two-way enum translation as IsActive, here for the partner
                // type.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoBusinessPartnerTypes>(glaccountadvancedrule.BusinessPartnerType);
            }

            set
            {
                glaccountadvancedrule.BusinessPartnerType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBusinessPartnerTypes>(value);
            }
        }

        public string VatGroup
        {
            get
            {
                // Strings are read and written unchanged, with no conversion or checking at this
                // layer.
                return glaccountadvancedrule.VatGroup;
            }

            set
            {
                glaccountadvancedrule.VatGroup = value;
            }
        }

        public string BPCode
        {
            get
            {
                return glaccountadvancedrule.BPCode;
            }

            set
            {
                glaccountadvancedrule.BPCode = value;
            }
        }

        #endregion
    }
}
