/*
 * Declares an import descriptor that pairs a settable FileName with Country, Bank and Account
 * strings. It converts to and from XML as a file or a string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankStatementsImportFile : System.IDisposable, IBaseSap
    {
        string FileName { get; set; }
        
        string Country { get; set; }
        
        string Bank { get; set; }
        
        string Account { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
