/*
 * Declares the RetornoCode key: AbsEntry is its only settable member, and the other fields repeat
 * RetornoCode's as get-only, with XML export and import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface RetornoCodeParams : System.IDisposable , IBaseSap
    {
        int AbsEntry { get; set; }
        int OccurenceCode { get; }
        int MovementCode { get; }
        BoBoeStatus BOEStatus { get; }
        string Description { get; }
        int Color { get; }
        string FileFormat { get; }
        string BankCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
