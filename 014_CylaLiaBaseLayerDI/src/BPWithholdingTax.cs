/*
 * Row cursor over a BP's withholding tax codes; rows can be added but there is no Delete.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPWithholdingTax : System.IDisposable, IBaseSap
    {
        string WTCode { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        string BPCode { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
