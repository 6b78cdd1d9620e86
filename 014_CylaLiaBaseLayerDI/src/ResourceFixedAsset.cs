/*
 * Declares one fixed-asset link of a resource: a read-only Code and a settable ItemCode string,
 * with XML export and import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceFixedAsset : System.IDisposable , IBaseSap
    {
        string Code { get; }
        string ItemCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
