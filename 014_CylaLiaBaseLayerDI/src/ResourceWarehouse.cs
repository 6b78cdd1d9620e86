/*
 * Declares one warehouse row of a resource: a read-only Code, a settable Warehouse and Locked
 * flag, and user fields, with XML export and import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceWarehouse : System.IDisposable , IBaseSap
    {
        string Code { get; }
        string Warehouse { get; set; }
        BoYesNoEnum Locked { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
