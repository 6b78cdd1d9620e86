using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WTDItem : IDisposable, IBaseSap
    {
        /// <summary>
        /// Item counterpart of WTDFreight: keyed by the string ItemCode, with the same
        /// effective-date members.
        /// </summary>
        string ItemCode { get; set; }
        string WTaxCode { get; set; }
        DateTime EffectiveDateFrom { get; set; }
        DateTime EffectiveDateTo { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
