/*
 * Column list of a user key: ColumnAlias is settable, SubKeyIndex is get-only, and lines are added
 * and selected by Add and SetCurrentLine(int).
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserKeysMD_Elements : IDisposable, IBaseSap
    {
        void Add();

        int Count { get; }
        string ColumnAlias { get; set; }
        int SubKeyIndex { get; }
        void SetCurrentLine(int LineNum);
    }
}
