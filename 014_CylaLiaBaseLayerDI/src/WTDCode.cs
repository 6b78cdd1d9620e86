using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WTDCode : IDisposable, IBaseSap
    {
        int AbsEntry { get; }
        string WTaxCode { get; set; }
        string WTaxName { get; set; }
        int FormulaId { get; set; }
        BoYesNoEnum Inactive { get; set; }
        string OfficialCode { get; set; }
        WithholdingTaxCodeCategoryEnum Category { get; set; }
        WithholdingTaxCodeBaseTypeEnum BaseType { get; set; }
        /// <summary>
        /// Type is a plain int, unlike Category and BaseType, which are enums.
        /// </summary>
        int Type { get; set; }
        double MinAmount { get; set; }
        double BaseAmountPrct { get; set; }
        BoYesNoEnum SlidingScaleProgressiveTax { get; set; }
        /// <summary>
        /// The four child collections below hold the effective dates, business partners, items and
        /// freights for this code.
        /// </summary>
        WTDEffectiveDateCollection WTDEffectiveDateCollection { get; }
        WTDBPCollection WTDBPCollection { get; }
        WTDItemCollection WTDItemCollection { get; }
        WTDFreightCollection WTDFreightCollection { get; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
