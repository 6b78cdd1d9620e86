/*
 * Declares the key for a partner setup: only PartnerID is settable, while Name,
 * DefaultRelationship, RelatedBP and Details can only be read here.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PartnersSetupParams : IDisposable, IBaseSap
    {
        int PartnerID { get; set; }
        string Name { get; }
        int DefaultRelationship { get; }
        string RelatedBP { get; }
        string Details { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
