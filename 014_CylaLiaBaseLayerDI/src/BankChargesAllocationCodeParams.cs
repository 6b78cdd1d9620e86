/*
 * Key object for a bank charges allocation code: Code can be set, while Description is only read
 * back.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankChargesAllocationCodeParams : System.IDisposable, IBaseSap
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
