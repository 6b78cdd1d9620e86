/*
 * Declares a partner setup record whose Name, DefaultRelationship, RelatedBP and Details are all
 * settable, plus XML export and import.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PartnersSetup : IDisposable, IBaseSap
    {
        string Name { get; set; }
        int DefaultRelationship { get; set; }
        string RelatedBP { get; set; }
        string Details { get; set; }
        void ToXMLFile( string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
