/*
 * Wraps an SAP DI API KnowledgeBaseSolutions COM object behind the
 * CylaLia.BaseLayer.DI.KnowledgeBaseSolutions interface, and each scalar property reads or writes
 * the COM object directly. The UserFields, Attachments and Browser child objects are wrapped on
 * first access and recorded in the inherited disposables list. Add, Update, Remove and GetByKey
 * ask TransactionManager, using Token, whether a transaction is open. If one is, they call the COM
 * method directly; otherwise they run it through SingleExecutionWithoutTransaction. Add, Update,
 * Remove, GetByKey, SaveXML and SaveToFile follow the COM call with Execute(OriginalSapObject,
 * name), and DisposeImp releases the COM object.
 */
using System;

using System.Collections.Generic;

using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.Connection.Transactions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// Wraps binds this class to the COM type it adapts, and the two PostSharp attributes add
    /// logging and exception logging around its members.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.KnowledgeBaseSolutions))]
    [LogException]
    [Log]
    class KnowledgeBaseSolutionsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.KnowledgeBaseSolutions
    {
        private SAPbobsCOM.KnowledgeBaseSolutions knowledgebasesolutions;
        /// <summary>
        /// Shares its backing field with the COM calls below, so DisposeImp nulling it also affects
        /// every member that uses knowledgebasesolutions.
        /// </summary>
        public SAPbobsCOM.KnowledgeBaseSolutions OriginalSapObject { get => knowledgebasesolutions; private set => knowledgebasesolutions = value; }

        /// <summary>
        /// The argument is stored without a check, so a null COM object makes the first member
        /// access throw a NullReferenceException.
        /// </summary>
        public KnowledgeBaseSolutionsSap(SAPbobsCOM.KnowledgeBaseSolutions __knowledgebasesolutions)
        {
            knowledgebasesolutions = __knowledgebasesolutions;
        }

        private string ntu;
        /// <summary>
        /// Add, Update, Remove and GetByKey pass this value unchanged to TransactionManager, so it
        /// should be set before those calls.
        /// </summary>
        public string Token { get => ntu; set => ntu = value; }

        private CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The child is wrapped once and then cached; the descriptor's lambda re-reads
                // knowledgebasesolutions.UserFields from whatever COM object the field holds at
                // that time.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(knowledgebasesolutions.UserFields, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => knowledgebasesolutions.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        public string ItemCode
        {
            get
            {

                return knowledgebasesolutions.ItemCode;
            }

            set
            {
                knowledgebasesolutions.ItemCode = value;
            }
        }
        public int Status
        {
            get
            {

                return knowledgebasesolutions.Status ;
            }

            set
            {
                knowledgebasesolutions.Status = value;
            }
        }
        /// <summary>
        /// Owner, CreatedBy, CreationDate, LastUpdatedBy and LastUpdateDate have getters only, so
        /// callers cannot set them through this wrapper.
        /// </summary>
        public int Owner
        {
            get
            {

                return knowledgebasesolutions.Owner ;
            }

        }
        public int CreatedBy
        {
            get
            {

                return knowledgebasesolutions.CreatedBy ;
            }

        }
        public System.DateTime CreationDate
        {
            get
            {

                return knowledgebasesolutions.CreationDate ;
            }

        }
        public int LastUpdatedBy
        {
            get
            {

                return knowledgebasesolutions.LastUpdatedBy ;
            }

        }
        public System.DateTime LastUpdateDate
        {
            get
            {

                return knowledgebasesolutions.LastUpdateDate ;
            }

        }
        public string Solution
        {
            get
            {

                return knowledgebasesolutions.Solution;
            }

            set
            {
                knowledgebasesolutions.Solution = value;
            }
        }
        public string Symptom
        {
            get
            {

                return knowledgebasesolutions.Symptom;
            }

            set
            {
                knowledgebasesolutions.Symptom = value;
            }
        }
        public string Cause
        {
            get
            {

                return knowledgebasesolutions.Cause;
            }

            set
            {
                knowledgebasesolutions.Cause = value;
            }
        }
        public string Description
        {
            get
            {

                return knowledgebasesolutions.Description;
            }

            set
            {
                knowledgebasesolutions.Description = value;
            }
        }
        private CylaLia.BaseLayer.DI.Attachments attachments;
        public CylaLia.BaseLayer.DI.Attachments Attachments
        {
            get
            {
                // Same caching as UserFields: the first access wraps the COM child and registers
                // it under the name "Attachments".
                if (attachments == null)
                {
                    attachments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Attachments>(knowledgebasesolutions.Attachments, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = attachments, GetOriginSAPValueMethod = () => knowledgebasesolutions.Attachments, NameProperty = "Attachments" });
                }
                return attachments;
            }
        }
        private CylaLia.BaseLayer.DI.DataBrowser browser;
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // Browser follows the same pattern, registered under the name "Browser".
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(knowledgebasesolutions.Browser, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => knowledgebasesolutions.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }
        /// <summary>
        /// This value is read-only here; to load a record, pass its code to GetByKey.
        /// </summary>
        public int SolutionCode
        {
            get
            {

                return knowledgebasesolutions.SolutionCode ;
            }

        }
        public int AttachmentEntry
        {
            get
            {

                return knowledgebasesolutions.AttachmentEntry;
            }

            set
            {
                knowledgebasesolutions.AttachmentEntry = value;
            }
        }
        
        
        public int Add()
        {
            // If a transaction is open, the COM Add runs directly, and its integer return code is
            // kept in cmp and returned after Execute.
            if (TransactionManager.InTransaction(Token))
            {
                int cmp = knowledgebasesolutions.Add();
                Execute(OriginalSapObject, "Add");
                return cmp;
            }
            else
            {
                // Without an open transaction, the Add and the Execute call are wrapped in one
                // lambda, so TransactionManager runs both together and passes the COM return code
                // back.
                return TransactionManager.SingleExecutionWithoutTransaction(() => { int let = knowledgebasesolutions.Add(); Execute(OriginalSapObject, "Add"); return let; }, Token);
            }
        }
        /// <summary>
        /// FileName is passed by ref, so any value the COM method writes back reaches the caller.
        /// </summary>
        public void SaveXML(ref System.String FileName)
        {
            knowledgebasesolutions.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }
        
        public int Update() {
            // Update uses the same open-transaction check and lambda wrapping as Add, and returns
            // the COM return code.
            if (TransactionManager.InTransaction(Token))
            {
                int cmp = knowledgebasesolutions.Update();
                Execute(OriginalSapObject, "Update");
                return cmp;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() => { int let = knowledgebasesolutions.Update(); Execute(OriginalSapObject, "Update"); return let; }, Token);
            }
        }
        
        public int Remove() {
            // Remove uses the same two paths as Add and Update.
            if (TransactionManager.InTransaction(Token))
            {
                int cmp = knowledgebasesolutions.Remove();
                Execute(OriginalSapObject, "Remove");
                return cmp;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() => { int let = knowledgebasesolutions.Remove(); Execute(OriginalSapObject, "Remove"); return let; }, Token);
            }
        }
        
        /// <summary>
        /// GetByKey returns the COM boolean result and goes through the same transaction check as
        /// the writing methods.
        /// </summary>
        public bool GetByKey(System.Int32 SolutionCode)
        {
            if (TransactionManager.InTransaction(Token))
            {
                bool cmp = knowledgebasesolutions.GetByKey(SolutionCode) ;
                Execute(OriginalSapObject, "GetByKey");
                return cmp;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() => { bool let = knowledgebasesolutions.GetByKey(SolutionCode) ; Execute(OriginalSapObject, "GetByKey"); return let; }, Token);
            }
        }
        
        /// <summary>
        /// Close and GetAsXML call the COM object directly, without TransactionManager and without
        /// Execute.
        /// </summary>
        public int Close() {
            return knowledgebasesolutions.Close();
        }
        
        public string GetAsXML() {
            return knowledgebasesolutions.GetAsXML();
        }
        
        public void SaveToFile(System.String FileName)
        {
            knowledgebasesolutions.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }
        
        public override void DisposeImp()
        {
            // The COM object is released first and the reference is nulled afterwards. Any member
            // used after this throws, because knowledgebasesolutions is null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }
        public override object GetOriginalSapObject()
        {
            return (object)knowledgebasesolutions;
        }
        /// <summary>
        /// The cast throws InvalidCastException if the object is not a KnowledgeBaseSolutions. The
        /// cached userfields, attachments and browser wrappers are not reset here.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            knowledgebasesolutions = (SAPbobsCOM.KnowledgeBaseSolutions)newObject;

        }
    }
}
