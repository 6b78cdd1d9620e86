/*
 * Declares the resource key, a single settable Code string, which ResourcesService Get, Delete and
 * CreateLinkedItem take.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceParams : System.IDisposable , IBaseSap
    {
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
