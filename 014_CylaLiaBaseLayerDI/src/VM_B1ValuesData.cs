using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface VM_B1ValuesData : IDisposable, IBaseSap
    {
        int AbsEntry { get; }
        int ObjectID { get; set; }
        /// <summary>
        /// ObjectAbsEntry is a string while AbsEntry is an int. Third-party values for this entry
        /// are in VM_ThirdPartyValuesCollection.
        /// </summary>
        string ObjectAbsEntry { get; set; }
        VM_ThirdPartyValuesCollection VM_ThirdPartyValuesCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
