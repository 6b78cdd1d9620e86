/*
 * A queue record with its member lines, handled object by object through Add, Update, Remove and
 * GetByKey.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface Queue : IDisposable, IBaseSap
    {
        #region Properties
        string QueueID { get; set; }
        string Description { get; set; }
        BoYesNoEnum Inactive { get; set; }
        int QueueManager { get; set; }
        string QueueEmail { get; set; }
        /// <summary>
        /// Members are reached only through this get-only property and are changed as lines of the
        /// QueueMembers object.
        /// </summary>
        QueueMembers QueueMembers { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        #endregion

        #region Methods
        int Add();
        int Update();
        int Remove();
        /// <summary>
        /// The key is a string, matching the settable QueueID.
        /// </summary>
        bool GetByKey(string bstrQueueID);
        /// <summary>
        /// FileName is passed by ref, so the caller must give a variable, not a literal, and the
        /// callee may assign it.
        /// </summary>
        void SaveXML(ref string FileName);
        string GetAsXML();

        void SaveToFile(string FileName);
        #endregion

    }
    #endregion

}
