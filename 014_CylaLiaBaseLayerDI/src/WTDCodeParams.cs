using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WTDCodeParams : IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        string WTaxCode { get; set; }
        /// <summary>
        /// WTaxName is read-only; AbsEntry and WTaxCode are the settable key members.
        /// </summary>
        string WTaxName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
