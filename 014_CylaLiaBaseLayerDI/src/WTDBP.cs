using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WTDBP : IDisposable, IBaseSap
    {
        /// <summary>
        /// The business-partner key is held in two settable parts, BPKeyPart1 and BPKeyPart2.
        /// </summary>
        string BPKeyPart1 { get; set; }
        string BPKeyPart2 { get; set; }
        string WTaxCode { get; set; }
        DateTime EffectiveDateFrom { get; set; }
        DateTime EffectiveDateTo { get; set; }
        double Rate { get; set; }
        WTDDetailType DetailType { get; set; }
        /// <summary>
        /// Typed as Fields here, not UserFields.
        /// </summary>
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
