/*
 * Child-table list of a user object definition. SonNumber and Code are get-only, the table, log
 * table and object names are settable, and lines are handled by Add and SetCurrentLine(int).
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserObjectMD_ChildTables : IDisposable, IBaseSap
    {
        void Add();
        int SonNumber { get; }
        int Count { get; }
        string Code { get; }
        string TableName { get; set; }
        string LogTableName { get; set; }
        string ObjectName { get; set; }
        void SetCurrentLine(int LineNum);
    }
}
