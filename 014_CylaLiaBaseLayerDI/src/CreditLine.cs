/*
 * Credit line data object: AbsId is the only settable property, and every other field, from card
 * and voucher to total and currency, is get-only; XML export and import follow.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CreditLine : IDisposable, IBaseSap
    {

        int AbsId { get; set; }
        int CreditCard { get; }
        String VoucherNumber { get; }
        int PaymentMethodCode { get; }
        DateTime PayDate { get; }
        BoYesNoEnum Deposited { get; }
        int NumOfPayments { get; }
        String Customer { get; }
        String Reference { get; }
        BoYesNoEnum Transferred { get; }
        double Total { get; }
        String CreditCurrency { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }
}
