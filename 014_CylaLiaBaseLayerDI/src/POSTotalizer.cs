/*
 * Declares one totalizer line of a daily summary, with a read-only LineNum, a settable code,
 * number, total and description, and XML export and import.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface POSTotalizer : IDisposable, IBaseSap
    {
        int LineNum { get; }
        string Code { get; set; }
        int Number { get; set; }
        double Total { get; set; }
        string Description { get; set; }
        void ToXMLFile( string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
