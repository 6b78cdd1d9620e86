using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Forms attached to a permission. PermissionID is read-only here; FormType and DisplayOrder
    /// are set per line.
    /// </summary>
    [SAP]
    public interface UserPermissionForms : IDisposable, IBaseSap
    {
        string FormType { get; set; }
        int DisplayOrder { get; set; }
        string PermissionID { get; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
