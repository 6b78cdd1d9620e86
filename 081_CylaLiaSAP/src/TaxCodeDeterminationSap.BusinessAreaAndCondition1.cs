/*
 * Exposes the business area, first condition and first UDF table, number and string values of a
 * wrapped SAPbobsCOM tax code determination, passing every get and set to the taxcodedetermination
 * field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class TaxCodeDeterminationSap : BaseCOMBridge,
        TaxCodeDetermination
    {
        /// <summary>
        /// Enum properties convert in both directions through Wrapper.ConvertEnum between this
        /// layer's enum and the SAPbobsCOM enum of the same name.
        /// </summary>
        public BoBusinessAreaEnum BusinessArea { set => taxcodedetermination.BusinessArea = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBusinessAreaEnum>(value); get => Wrapper.Wrapper.ConvertEnum<BoBusinessAreaEnum>(taxcodedetermination.BusinessArea); }
        public BoTCDConditionEnum Condition1 { set => taxcodedetermination.Condition1 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTCDConditionEnum>(value); get => Wrapper.Wrapper.ConvertEnum<BoTCDConditionEnum>(taxcodedetermination.Condition1); }
        /// <summary>
        /// These members pass values through unconverted.
        /// </summary>
        public string UDFTable1 { set => taxcodedetermination.UDFTable1 = value; get => taxcodedetermination.UDFTable1; }
        public int NumberValue1 { set => taxcodedetermination.NumberValue1 = value; get => taxcodedetermination.NumberValue1; }
        public string StringValue1 { set => taxcodedetermination.StringValue1 = value; get => taxcodedetermination.StringValue1; }
    }
}
