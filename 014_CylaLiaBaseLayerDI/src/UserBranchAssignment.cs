/*
 * Line-based list of branch assignments with Add, Delete and SetCurrentLine(int); BPLID is
 * settable while UserCode is get-only.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserBranchAssignment : IDisposable, IBaseSap
    {
        void Add();

        int Count { get; }
        int BPLID { get; set; }
        string UserCode { get; }
        void Delete();
        void SetCurrentLine(int LineNum);
    }
}
