/*
 * Declares a payment block record whose code is settable, while AbsEntry can only be read here.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentBlock : IDisposable, IBaseSap
    {
        int AbsEntry { get; }
        string PaymentBlockCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
