/*
 * Exposes withholding tax code settings by passing each property straight through to the
 * withholdingtaxcodes object, so every read and write acts on that object and nothing is cached
 * here.
 */
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class WithholdingTaxCodesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.WithholdingTaxCodes
    {
        public double MinimumTaxableAmount
        {
            get { return withholdingtaxcodes.MinimumTaxableAmount; }
            set { withholdingtaxcodes.MinimumTaxableAmount = value; }
        }
        public BaseLayer.DI.BoYesNoEnum IsProgressiveTax
        {
            // The getter converts the SAPbobsCOM enum to the BaseLayer.DI type with
            // Wrapper.ConvertEnum, and the setter converts back.
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(withholdingtaxcodes.IsProgressiveTax); }
            set { withholdingtaxcodes.IsProgressiveTax = Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(value); }
        }
        public string Currency
        {
            get { return withholdingtaxcodes.Currency; }
            set { withholdingtaxcodes.Currency = value; }
        }
        public BaseLayer.DI.TdsTypeEnum TdsType
        {
            // TdsTypeEnum makes the same two-way conversion.
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.TdsTypeEnum>(withholdingtaxcodes.TdsType); }
            set { withholdingtaxcodes.TdsType = Wrapper.Wrapper.ConvertEnum<TdsTypeEnum>(value); }
        }
        public string APIGSTAccount
        {
            get { return withholdingtaxcodes.APIGSTAccount; }
            set { withholdingtaxcodes.APIGSTAccount = value; }
        }
    }
}
