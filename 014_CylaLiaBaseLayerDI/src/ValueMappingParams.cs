using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ValueMappingParams : IDisposable, IBaseSap
    {
        /// <summary>
        /// Key holder carrying only AbsEntry; AddVMObject returns one, and GetVMObject and
        /// RemoveVMObject take one.
        /// </summary>
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
