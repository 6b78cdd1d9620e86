/*
 * Exposes the 1099 form, payment method and delivery settings of the wrapped business partner
 * object. Each property reads and writes straight through the businesspartners field with no local
 * copy, so every get returns the underlying object's current value.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        public int FormCode1099
        {
            get => businesspartners.FormCode1099;
            set => businesspartners.FormCode1099 = value;
        }

        public string Box1099
        {
            get => businesspartners.Box1099;
            set => businesspartners.Box1099 = value;
        }

        public string PeymentMethodCode
        {
            get => businesspartners.PeymentMethodCode;
            set => businesspartners.PeymentMethodCode = value;
        }

        public BoYesNoEnum BackOrder
        {
            // Yes/no values pass through ConvertEnum in both directions between the wrapper's
            // BoYesNoEnum and SAPbobsCOM's, so callers never handle the COM enum type;
            // PartialDelivery follows the same pattern.
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.BackOrder);
            set => businesspartners.BackOrder = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
        }

        public BoYesNoEnum PartialDelivery
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(businesspartners.PartialDelivery);
            set => businesspartners.PartialDelivery = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
}
