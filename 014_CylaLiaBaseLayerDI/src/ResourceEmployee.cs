/*
 * Declares one employee link of a resource: a read-only Code and a settable int Employee, with XML
 * export and import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceEmployee : System.IDisposable , IBaseSap
    {
        string Code { get; }
        int Employee { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
