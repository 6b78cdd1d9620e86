/*
 * Full transportation document. It holds header values the caller may set, read-only totals, and
 * two nested collections for its lines and its related keys. The whole object can be loaded from
 * and saved to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface TransportationDocumentData : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        /// <summary>
        /// Read-only here; TransportationDocumentParams carries a settable copy of this number, and
        /// the service's get and cancel calls take that key.
        /// </summary>
        int TranspDocNumber { get; }
        int NextNumber { get; set; }
        DateTime PostDate { get; set; }
        ElectronicDocGenTypeEnum ElDocGenType { get; set; }
        int ElDocExportFormat { get; set; }
        string TransportationNumber { get; set; }
        DateTime ExpirationDate { get; set; }
        string VehicleID { get; set; }
        string TrailerID { get; set; }
        string CarrierCode { get; set; }
        int IssueGate { get; set; }
        int AttachmentEntry { get; set; }
        BoYesNoEnum Canceled { get; set; }
        /// <summary>
        /// Weight, WeightUnit and TransportedTotalLC have getters only, so they cannot be assigned
        /// through this interface.
        /// </summary>
        double Weight { get; }
        int WeightUnit { get; }
        double TransportedTotalLC { get; }
        string WarehouseCode { get; set; }
        TransportationDocumentLineDataCollection TransportationDocumentLineDataCollection { get; }
        TransportationDocumentParamsCollection TransportationDocumentParamsCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
