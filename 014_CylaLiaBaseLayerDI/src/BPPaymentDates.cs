/*
 * Row cursor over a BP's payment dates; each date is held as a string, not a DateTime.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPPaymentDates : System.IDisposable, IBaseSap
    {
        string PaymentDate { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        string BPCode { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }
}
