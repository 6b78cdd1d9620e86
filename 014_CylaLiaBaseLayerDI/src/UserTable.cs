using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// One row of a user table. Code and Name are settable; TableName and TableDescription are
    /// read-only.
    /// </summary>
    [SAP]
    public interface UserTable : IDisposable, IBaseSap
    {
        UserFields UserFields { get; }
        string TableName { get; }
        string TableDescription { get; }
        string Code { get; set; }
        string Name { get; set; }
        DateTime ArchiveDate { get; set; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(string Key);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }
}
