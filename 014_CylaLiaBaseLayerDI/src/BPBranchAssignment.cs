/*
 * Row cursor over a BP's branch assignments: each row pairs a BPLID with a DisabledForBP flag, and
 * Add and Delete manage the rows.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPBranchAssignment : System.IDisposable, IBaseSap
    {
        int Count { get; }
        string BPCode { get; }
        int BPLID { get; set; }
        BoYesNoEnum DisabledForBP { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }
}
