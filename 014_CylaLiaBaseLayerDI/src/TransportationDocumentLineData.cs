/*
 * One line of a transportation document. It holds a document type, number, line number, order
 * number and transported quantity, and can be loaded from and saved to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface TransportationDocumentLineData : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        /// <summary>
        /// TranspDocNumber, LineId and ItemCode are get-only, so a line's item code cannot be set
        /// directly through this interface.
        /// </summary>
        int TranspDocNumber { get; }
        int LineId { get; }
        DocumentObjectTypeEnum DocType { get; set; }
        int DocNumber { get; set; }
        int DocLineNumber { get; set; }
        string ItemCode { get; }
        double TransportedQuantity { get; set; }
        int DocOrderNum { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
