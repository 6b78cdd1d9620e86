/*
 * Key object for an attribute group: only Code can be set and Name is read back, and the object
 * round-trips through XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface AttributeGroupParams : System.IDisposable, IBaseSap
    {
        int Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
