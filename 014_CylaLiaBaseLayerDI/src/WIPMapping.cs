using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WIPMapping : IDisposable, IBaseSap
    {
        /// <summary>
        /// AbsoluteEntry and LineNumber are read-only; a mapping is edited only through AccountFrom
        /// and AccountTo.
        /// </summary>
        int AbsoluteEntry { get; }
        int LineNumber { get; }
        string AccountFrom { get; set; }
        string AccountTo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
