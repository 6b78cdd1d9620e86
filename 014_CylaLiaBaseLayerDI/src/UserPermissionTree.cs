using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Permission tree node that GetByKey finds by its string PermissionID. ParentID links it to
    /// its parent node; DisplayOrder and Levels are read-only.
    /// </summary>
    [SAP]
    public interface UserPermissionTree : IDisposable, IBaseSap
    {
        int UserSignature { get; set; }
        int DisplayOrder { get; }
        string PermissionID { get; set; }
        BoUPTOptions Options { get; set; }
        string Name { get; set; }
        int Levels { get; }
        BoYesNoEnum IsItem { get; set; }
        string ParentID { get; set; }
        UserPermissionForms UserPermissionForms { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        bool GetByKey(string PermissionID);
        void SaveXML(ref string FileName);
        int Update();
        string GetAsXML();
        void SaveToFile(string FileName);
        int Remove();
    }
}
