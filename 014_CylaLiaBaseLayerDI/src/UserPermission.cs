using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Line collection of one user's permissions. UserCode is read-only; PermissionID and
    /// Permission are set per line.
    /// </summary>
    [SAP]
    public interface UserPermission : IDisposable, IBaseSap
    {
        int UserCode { get; }
        string PermissionID { get; set; }
        BoPermission Permission { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
