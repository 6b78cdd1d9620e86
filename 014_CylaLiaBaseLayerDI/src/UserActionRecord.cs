/*
 * Record of user actions in which every property has a getter only; Count and SetCurrentLine(int)
 * are the positional members.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserActionRecord : IDisposable, IBaseSap
    {
        string UserCode { get; }
        UserActionTypeEnum Action { get; }
        string ActionBy { get; }
        string ClientIP { get; }
        string ClientName { get; }
        int AliveDuration { get; }
        /// <summary>
        /// ActionDate and ActionTime are two separate DateTime properties.
        /// </summary>
        DateTime ActionDate { get; }
        DateTime ActionTime { get; }
        UserFields UserFields { get; }
        int Count { get; }
        string WindowsUser { get; }
        int WindowsSession { get; }
        string ProcessName { get; }
        int ProcessID { get; }
        void SetCurrentLine(int LineNum);
    }
}
