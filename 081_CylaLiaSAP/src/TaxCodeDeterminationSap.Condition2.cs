/*
 * Exposes the second condition's fields of a tax code determination, plus the first condition's
 * money value, by reading and writing straight through to the wrapped taxcodedetermination object,
 * so these properties keep no state of their own and each set lands on that object at once.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class TaxCodeDeterminationSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDetermination
    {
        public double MoneyValue1
        {
            get => taxcodedetermination.MoneyValue1;
            set => taxcodedetermination.MoneyValue1 = value;
        }

        /// <summary>
        /// The base layer and SAPbobsCOM each define a BoTCDConditionEnum, so the value crosses
        /// between them through Wrapper.ConvertEnum in both directions.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoTCDConditionEnum Condition2
        {
            // Both directions box the value to object, so one ConvertEnum call shape serves either
            // enum type.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoTCDConditionEnum>((object)taxcodedetermination.Condition2);
            set => taxcodedetermination.Condition2 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTCDConditionEnum>((object)value);
        }

        public string UDFTable2
        {
            get => taxcodedetermination.UDFTable2;
            set => taxcodedetermination.UDFTable2 = (string)value;
        }

        public int NumberValue2
        {
            get => taxcodedetermination.NumberValue2;
            set => taxcodedetermination.NumberValue2 = value;
        }

        public string StringValue2
        {
            get => taxcodedetermination.StringValue2;
            set => taxcodedetermination.StringValue2 = value;
        }

        public double MoneyValue2
        {
            get => taxcodedetermination.MoneyValue2;
            set => taxcodedetermination.MoneyValue2 = value;
        }
    }
}
