/*
 * Row cursor over a BP's payment methods: each row holds one PaymentMethodCode, with a read-only
 * RowNumber and BPCode.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPPaymentMethods : System.IDisposable, IBaseSap
    {
        string PaymentMethodCode { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        int RowNumber { get; }
        string BPCode { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }
}
