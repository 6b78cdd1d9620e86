/*
 * Full bank charges allocation record holding a code and a description, both editable, which
 * converts to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankChargesAllocationCode : System.IDisposable, IBaseSap
    {
        string Code { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
