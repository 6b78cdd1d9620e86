/*
 * Row cursor over a BP's account entries: SetCurrentLine picks the row that AccountCode and
 * AccountType refer to, and Add creates another row.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPAccountReceivablePayble : System.IDisposable, IBaseSap
    {
        int Count { get; }
        string AccountCode { get; set; }
        BoBpAccountTypes AccountType { get; set; }
        string BPCode { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
