/*
 * Wraps a DI API user-language COM object behind the UserLanguages interface. Scalar properties
 * pass straight through to the COM object, while Browser and UserFields are wrapped on first use
 * and registered in the base class's disposables list. GetByKey, Add, Update and Remove run
 * directly when the Token's transaction is active, and otherwise go through
 * SingleExecutionWithoutTransaction with that token. Each of these calls the COM method first and
 * then Execute with the object and the operation name. DisposeImp releases the COM object, so it
 * must come after all other use.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this wrapper to the SAPbobsCOM.UserLanguages type it stands for.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UserLanguages))]
    internal class UserLanguagesSap : SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.UserLanguages
    
    {
        /// <summary>
        /// The one backing field shared by OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject; every pass-through member reads it at call time.
        /// </summary>
        private SAPbobsCOM.UserLanguages userlanguages;
        public SAPbobsCOM.UserLanguages OriginalSapObject
        { get { return this.userlanguages; } private set { this.userlanguages = value; } }

        public UserLanguagesSap(SAPbobsCOM.UserLanguages __userlanguages) :base()
        {
            this.userlanguages = __userlanguages;
        }
        private string token;

        /// <summary>
        /// GetByKey, Add, Update and Remove pass this token to TransactionManager to decide how the
        /// call runs.
        /// </summary>
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        private CylaLia.BaseLayer.DI.DataBrowser browser;
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is built once; later reads return the cached instance even if
                // SetOriginalSapObject has since replaced the COM object.
                if (this.browser == null)
                {
                    this.browser = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>((this.userlanguages.Browser),this);
                    // The descriptor holds the wrapper, a lambda that re-reads the current COM
                    // Browser, and the property name, so the base class can match the wrapper to
                    // its source later.
                    this.disposables.Add(new SAP.BaseCom.DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return this.userlanguages.Browser; }, NameProperty ="Browser" });
                }
                return this.browser;
            }

        }
        private CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (this.userfields == null)
                {
                    this.userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>((this.userlanguages.UserFields), this);
                    // Same lazy pattern as Browser: one wrapper, registered once with a lambda
                    // reading the live COM UserFields.
                    this.disposables.Add(new SAP.BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return this.userlanguages.UserFields; }, NameProperty = "UserFields" });
                }
                return this.userfields;
            }

        }
        /// <summary>
        /// Code has no setter, so callers cannot change it through this wrapper.
        /// </summary>
        public int Code
        {
            get { return (this.userlanguages.Code); }

        }

        public string LanguageShortName
        {
            get { return (this.userlanguages.LanguageShortName); }
            set { this.userlanguages.LanguageShortName = value; }

        }

        public string LanguageFullName
        {
            get { return (this.userlanguages.LanguageFullName); }
            set { this.userlanguages.LanguageFullName = value; }

        }

        public int RelatedSystemLanguage
        {
            get { return (this.userlanguages.RelatedSystemLanguage); }
            set { this.userlanguages.RelatedSystemLanguage = value; }

        }

        public void SaveToFile(string bstrFileName)
        {
            userlanguages.SaveToFile((bstrFileName));
            Execute(this.OriginalSapObject, "SaveToFile");
        }

        /// <summary>
        /// By ref, so any change the COM call makes to the file name reaches the caller before
        /// Execute runs.
        /// </summary>
        public void SaveXML(ref string pbstrFileName)
        {
            userlanguages.SaveXML(ref pbstrFileName);
            Execute(this.OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// Unlike the other operations, GetAsXML neither calls Execute nor consults the transaction
        /// manager.
        /// </summary>
        public string GetAsXML()
        {
            return ((userlanguages.GetAsXML()));
        }

        public bool GetByKey(int lCode)
        {
            // Inside an active transaction, the lookup runs directly; otherwise the identical
            // steps are wrapped in a single execution tied to this token.
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.Token))
            {
                var tempVal = userlanguages.GetByKey((lCode));
                Execute(this.OriginalSapObject, "GetByKey"); return tempVal;
            }
            else
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    var tempVal = userlanguages.GetByKey((lCode));
                    Execute(this.OriginalSapObject, "GetByKey");
                    return tempVal; }, this.token);
        }


        public int Add()
        {
            // Add, Update and Remove share one shape: a direct Core call inside a transaction,
            // otherwise the Core call wrapped with the token.
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.token))
                return this.AddCore();
            else return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() => this.AddCore(), this.token);
        }
        public int Update()
        {
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.token))
                return this.UpdateCore();
            else return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() => this.UpdateCore(), this.token);
        }
        public int Remove()
        {
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(this.token))
                return this.RemoveCore();
            else return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() => this.RemoveCore(), this.token);
        }

        public override void DisposeImp()
        {
            // Releases the COM object and clears the field; any later pass-through call would
            // reach a null object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return userlanguages;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a UserLanguages.
            this.userlanguages = (SAPbobsCOM.UserLanguages)newObject;
        }

        private int AddCore()
        {
            // The COM return code is captured before Execute runs and is returned unchanged.
            var tempVal = userlanguages.Add();
            Execute(this.OriginalSapObject, "Add"); return tempVal;
        }

        private int UpdateCore()
        {
            var tempVal = userlanguages.Update();
            Execute(this.OriginalSapObject, "Update"); return tempVal;
        }

        private int RemoveCore()
        {
            var tempVal = userlanguages.Remove();
            Execute(this.OriginalSapObject, "Remove"); return tempVal;
        }


    }
}
