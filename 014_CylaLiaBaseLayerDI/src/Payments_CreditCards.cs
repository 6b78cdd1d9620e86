/*
 * Declares the credit card lines of a payment, managed with Add, Count and SetCurrentLine; each
 * line holds card, voucher, owner and installment data.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Payments_CreditCards : IDisposable, IBaseSap
    {
        void Add();
        int Count { get; }
        UserFields UserFields { get; }
        int LineNum { get; }
        void SetCurrentLine(int LineNum);
        int CreditCard { get; set; }
        string CreditAcct { get; set; }
        string CreditCardNumber { get; set; }
        DateTime CardValidUntil { get; set; }
        string VoucherNum { get; set; }
        string OwnerIdNum { get; set; }
        string OwnerPhone { get; set; }
        int PaymentMethodCode { get; set; }
        /// <summary>
        /// The payment count, first payment and additional payment fields sit beside CreditSum,
        /// NumOfCreditPayments and SplitPayments, and all of them are settable.
        /// </summary>
        int NumOfPayments { get; set; }
        DateTime FirstPaymentDue { get; set; }
        double FirstPaymentSum { get; set; }
        double AdditionalPaymentSum { get; set; }
        double CreditSum { get; set; }
        string ConfirmationNum { get; set; }
        int NumOfCreditPayments { get; set; }
        BoRcptCredTypes CreditType { get; set; }
        BoYesNoEnum SplitPayments { get; set; }
    }
}
