/*
 * Declares a calculation service whose GetPaymentAmount takes a BPCode and date together with a
 * list of invoice entries, and returns a collection of amount results.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentCalculationService : IDisposable, IBaseSap
    {
        object GetDataInterface(PaymentCalculationServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        PaymentAmountParamsCollection GetPaymentAmount(PaymentBPCode pIPaymentBPCode, PaymentInvoiceEntries pIPaymentInvoiceEntries);
    }
}
