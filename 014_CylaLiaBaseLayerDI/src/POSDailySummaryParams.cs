/*
 * Declares the key object for a daily summary; unlike on the summary itself, AbsEntry is settable
 * here so a caller can name the record wanted.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface POSDailySummaryParams : IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        void ToXMLFile( string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
