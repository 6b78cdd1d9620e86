/*
 * Carries a starting date and time as separate DateTime values, along with a read-only HasChanged
 * flag. It can be written to or read from an XML file or string, and its schema can be fetched.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DppChangeParams : IDisposable, IBaseSap {
        DateTime FromDate { get; set; }
        /// <summary>
        /// This is a read-only BoYesNoEnum, not a bool.
        /// </summary>
        BoYesNoEnum HasChanged { get; }
        DateTime FromTime { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
