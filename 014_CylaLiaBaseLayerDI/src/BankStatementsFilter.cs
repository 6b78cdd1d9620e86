/*
 * Declares a filter with settable Country, Bank and Account strings. The filter can be written to
 * or loaded from an XML file or string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankStatementsFilter : System.IDisposable, IBaseSap
    {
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
