/*
 * Declares a RetornoCode record: a read-only AbsEntry plus settable occurrence and movement codes,
 * a BoBoeStatus, a description, an int Color, a file format and a bank code, with XML export and
 * import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface RetornoCode : System.IDisposable , IBaseSap
    {
        int AbsEntry { get; }
        int OccurenceCode { get; set; }
        int MovementCode { get; set; }
        BoBoeStatus BOEStatus { get; set; }
        string Description { get; set; }
        int Color { get; set; }
        string FileFormat { get; set; }
        string BankCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
