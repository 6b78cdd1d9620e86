/*
 * Group memberships held as lines. Add, Delete and SetCurrentLine(int) work on lines, while
 * GroupId, StartDate and DueDate take no index.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserGroupByUser : IDisposable, IBaseSap
    {
        void Add();
        int Count { get; }
        DateTime DueDate { get; set; }
        int GroupId { get; set; }
        DateTime StartDate { get; set; }
        void Delete();
        void SetCurrentLine(int LineNum);
    }
}
