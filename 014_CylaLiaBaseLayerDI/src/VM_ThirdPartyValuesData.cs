using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface VM_ThirdPartyValuesData : IDisposable, IBaseSap
    {
        /// <summary>
        /// AbsEntry and LineId are read-only; only ThirdPartySystemId and ThirdPartyValue can be
        /// set.
        /// </summary>
        int AbsEntry { get; }
        int LineId { get; }
        int ThirdPartySystemId { get; set; }
        string ThirdPartyValue { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
