/*
 * Describes a transporter with its code, name and ID, plus a vehicle line collection that can only
 * be reached through its getter. EWBTransporterService adds and updates whole objects of this
 * type, and AbsEntry can only be read.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EWBTransporter : IDisposable, IBaseSap {
        int AbsEntry { get; }
        string TransporterCode { get; set; }
        string TransporterName { get; set; }
        string TransporterID { get; set; }
        /// <summary>
        /// The property is get-only, so vehicle lines change through the collection's Add and
        /// Remove.
        /// </summary>
        EWBTransporter_Lines EWBTransporter_Lines { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
