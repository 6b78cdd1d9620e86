using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WTDValueRange : IDisposable, IBaseSap
    {
        int LineNumber { get; }
        int SeqNum { get; }
        System.DateTime Effectivefrom { get; set; }
        /// <summary>
        /// LineNumber and SeqNum are read-only; ValueFrom, Rate and Effectivefrom are the settable
        /// members.
        /// </summary>
        double ValueFrom { get; set; }
        double Rate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
