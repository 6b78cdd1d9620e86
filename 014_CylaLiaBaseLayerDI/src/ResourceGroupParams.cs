/*
 * Declares the group key, a settable int Code with a read-only Name, which
 * ResourceGroupsService.Get and Delete take and Add returns.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceGroupParams : System.IDisposable , IBaseSap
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
