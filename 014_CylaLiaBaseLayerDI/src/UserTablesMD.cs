using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// User-defined table descriptor.
    /// </summary>
    [SAP]
    public interface UserTablesMD : IDisposable, IBaseSap
    {
        string TableName { get; set; }
        string TableDescription { get; set; }
        BoUTBTableType TableType { get; set; }
        DataBrowser Browser { get; }
        /// <summary>
        /// ArchiveDateField names the date field that goes with Archivable. TableName is settable
        /// here, unlike on UserTable.
        /// </summary>
        BoYesNoEnum Archivable { get; set; }
        string ArchiveDateField { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(string TableName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }
}
