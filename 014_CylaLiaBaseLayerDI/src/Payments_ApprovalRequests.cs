/*
 * Declares a payment's approval request lines, which are selected with SetCurrentLine; Remarks is
 * the only settable field, and there is no Add.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Payments_ApprovalRequests : IDisposable, IBaseSap
    {
        int Count { get; }
        int ApprovalTemplatesID { get; }
        string Remarks { get; set; }
        void SetCurrentLine(int LineNum);
        string ApprovalTemplatesName { get; }
        BoYesNoEnum ActiveForUpdate { get; }
    }
}
