/*
 * Exposes the distribution rule, drawing method, freight type, stock and last-purchase-price
 * settings of the wrapped additionalexpenses object, reading and writing straight through to it
 * without keeping local state.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CTAdditionalExpenses = CylaLia.BaseLayer.DI.AdditionalExpenses;
namespace CylaLia.SAP
{
    internal partial class AdditionalExpensesSap : BaseCOMBridge, CTAdditionalExpenses
    {
        /// <summary>
        /// The string is passed through as is, with no checking or conversion here.
        /// </summary>
        public string DistributionRule { get => additionalexpenses.DistributionRule;set => additionalexpenses.DistributionRule = value; }
        /// <summary>
        /// The getter converts the SAPbobsCOM value to this layer's enum, and the setter converts
        /// back before assigning, both through Wrapper.Wrapper.ConvertEnum.
        /// </summary>
        public DrawingMethodEnum DrawingMethod { get => Wrapper.Wrapper.ConvertEnum<DrawingMethodEnum>(additionalexpenses.DrawingMethod); set => additionalexpenses.DrawingMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DrawingMethodEnum>(value); }
        public FreightTypeEnum FreightType { get =>Wrapper.Wrapper.ConvertEnum<FreightTypeEnum>(additionalexpenses.FreightType); set =>additionalexpenses.FreightType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.FreightTypeEnum>(value); }
        /// <summary>
        /// Stock and LastPurchasePrice use the same yes/no enum pair.
        /// </summary>
        public BoYesNoEnum Stock { get =>Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(additionalexpenses.Stock); set => additionalexpenses.Stock = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        public BoYesNoEnum LastPurchasePrice { get =>Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(additionalexpenses.LastPurchasePrice); set =>additionalexpenses.LastPurchasePrice = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
    }
}
