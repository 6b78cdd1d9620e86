/*
 * Declares the key for a payment block: AbsEntry is settable to pick a record, and
 * PaymentBlockCode can only be read.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentBlockParams : IDisposable, IBaseSap 
    {
        int AbsEntry { get; set; }
        string PaymentBlockCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
