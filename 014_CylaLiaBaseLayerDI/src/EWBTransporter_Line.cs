/*
 * Describes one vehicle line of a transporter, with a settable int Mode, vehicle type and vehicle
 * number. AbsEntry and LineNumber can only be read, and the line can be written to and read from
 * XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EWBTransporter_Line : IDisposable, IBaseSap {
        int AbsEntry { get; }
        int LineNumber { get; }
        /// <summary>
        /// Mode is a plain int, not an enum, so the range of values is not limited by its type.
        /// </summary>
        int Mode { get; set; }
        string VehicleType { get; set; }
        string VehicleNo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
