/*
 * Member lines of a queue. With no Item accessor, the field properties are reached after
 * SetCurrentLine picks a line, and lines can be added but this interface offers no removal.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface QueueMembers : IDisposable, IBaseSap
    {
        #region Properties
        string QueueID { get; set; }
        int MemberUserID { get; set; }
        UserFields UserFields { get; }
        #endregion

        #region Methods
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        #endregion

    }
    #endregion

}
