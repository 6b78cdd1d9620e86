/*
 * Declares a knowledge-base solution record that callers work on directly. They set ItemCode,
 * Status, Solution, Symptom, Cause, Description and AttachmentEntry, then call Add, Update, Remove
 * or Close, each of which returns int, or they load a record by an int code with GetByKey. Owner,
 * creator, both dates, Attachments and SolutionCode have getters only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreKnowledgeBaseSolutions
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreKnowledgeBaseSolutions", Version = "2.0")]
    public interface KnowledgeBaseSolutions : System.IDisposable, IBaseSap
    {
        UserFields UserFields
        {
            get;
        }

        string ItemCode
        {
            get; set;
        }

        int Status
        {
            get; set;
        }

        int Owner
        {
            get;
        }

        int CreatedBy
        {
            get;
        }

        System.DateTime CreationDate
        {
            get;
        }

        int LastUpdatedBy
        {
            get;
        }

        System.DateTime LastUpdateDate
        {
            get;
        }

        string Solution
        {
            get; set;
        }

        string Symptom
        {
            get; set;
        }

        string Cause
        {
            get; set;
        }

        string Description
        {
            get; set;
        }

        Attachments Attachments
        {
            get;
        }

        DataBrowser Browser
        {
            get;
        }

        int SolutionCode
        {
            get;
        }

        int AttachmentEntry
        {
            get; set;
        }

        int Add();
        /// <summary>
        /// FileName is passed by ref, unlike in SaveToFile, so the callee may assign to the
        /// caller's variable.
        /// </summary>
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int SolutionCode);
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

}
