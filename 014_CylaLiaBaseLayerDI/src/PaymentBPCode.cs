/*
 * Declares the BPCode and Date input that GetPaymentAmount takes alongside the invoice entries,
 * plus XML export and import.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentBPCode : IDisposable, IBaseSap 
    {
        string BPCode { get; set; }
        System.DateTime Date { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
