/*
 * Find columns held as lines: only ColumnAlias and ColumnDescription are settable, while
 * ColumnNumber and Code are get-only.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserObjectMD_FindColumns : IDisposable, IBaseSap
    {
        void Add();
        string Code { get; }
        int ColumnNumber { get; }
        string ColumnAlias { get; set; }
        string ColumnDescription { get; set; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
    }
}
