/*
 * Key for a country: Code is settable, Name is get-only, with XML export and import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CountryParams : IDisposable, IBaseSap
    {

        String Code { get; set; }
        String Name { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }
}
