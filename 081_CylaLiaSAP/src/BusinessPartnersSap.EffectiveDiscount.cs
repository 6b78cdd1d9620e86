/*
 * Exposes business partner fields through the CylaLia BusinessPartners interface by forwarding
 * every get and set to the underlying businesspartners object, so no value is held here. String
 * and number fields pass through unchanged. The two enum fields are translated between the CylaLia
 * and SAPbobsCOM enum types by Wrapper.ConvertEnum, in each direction.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP

{
    internal partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners
    {
        public string AliasName
        {
            get
            {
                return businesspartners.AliasName;
            }
            set { businesspartners.AliasName = value; }
        }

        public int DefaultBlanketAgreementNumber
        {
            get
            {
                return businesspartners.DefaultBlanketAgreementNumber;
            }
            set { businesspartners.DefaultBlanketAgreementNumber = value; }
        }

        /// <summary>
        /// The getter maps the SAP value to the CylaLia enum and the setter maps it back, so
        /// callers never handle SAPbobsCOM types.
        /// </summary>
        public BaseLayer.DI.DiscountGroupRelationsEnum EffectiveDiscount
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.DiscountGroupRelationsEnum>(businesspartners.EffectiveDiscount);
            }
            set { businesspartners.EffectiveDiscount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DiscountGroupRelationsEnum>(value); }
        }

        /// <summary>
        /// Uses the same two-way enum mapping as EffectiveDiscount, here for the yes/no flag.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum NoDiscounts
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(businesspartners.NoDiscounts);
            }
            set { businesspartners.NoDiscounts = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string GlobalLocationNumber
        {
            get
            {
                return businesspartners.GlobalLocationNumber;
            }
            set { businesspartners.GlobalLocationNumber = value; }
        }
    }
}
