/*
 * Declares a resource property with a read-only int Code and a settable Name, plus XML export and
 * import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceProperty : System.IDisposable , IBaseSap
    {
        int Code { get; }
        string Name { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
