/*
 * Describes an electronic numbering series, with its series link, name, approval year and number,
 * and remarks. The number fields are strings: InitialNumber, LastNumber and Prefix can be set, and
 * NextNumber can only be read. The int key ElectronicSeries can only be read here, though it can
 * be set on ElectronicSeriesParams.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicSeries : IDisposable, IBaseSap {
        int ElectronicSeries { get; }
        int Series { get; set; }
        string Name { get; set; }
        /// <summary>
        /// The numbers are strings, not ints, so comparing or incrementing them needs parsing.
        /// </summary>
        string InitialNumber { get; set; }
        string NextNumber { get; }
        string LastNumber { get; set; }
        string Prefix { get; set; }
        int ApprovalYear { get; set; }
        int ApprovalNumber { get; set; }
        string Remarks { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
