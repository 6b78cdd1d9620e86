/*
 * Wraps a SAPbobsCOM AccountSegmentationCategories COM object behind the BaseLayer DI interface.
 * Scalar properties read and write the COM object directly, while the Browser and UserFields
 * sub-objects are wrapped on first use and registered for disposal. GetByKey, Add, Update and
 * Remove run the COM call directly when TransactionManager reports an open transaction for Token,
 * and otherwise run it through SingleExecutionWithoutTransaction with the same Token. Every COM
 * method call except GetAsXML is followed by Execute from BaseCOMBridge, named after the method.
 * DisposeImp releases the underlying COM object and clears the reference.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AccountSegmentationCategories))]
    class AccountSegmentationCategoriesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AccountSegmentationCategories
    {
        public SAPbobsCOM.AccountSegmentationCategories OriginalSapObject
        {
            get
            {
                return this.accountsegmentationcategories;
            }
            private set
            {
                this.accountsegmentationcategories = value;
            }
        }
		/// <summary>
		/// Token is not set here, so it stays null until assigned, and the transaction-aware
		/// methods pass whatever Token holds at the time of each call.
		/// </summary>
		public AccountSegmentationCategoriesSap(SAPbobsCOM.AccountSegmentationCategories __accountsegmentationcategories)
		{
			this.accountsegmentationcategories = __accountsegmentationcategories;
		}
        private SAPbobsCOM.AccountSegmentationCategories accountsegmentationcategories;
        /// <summary>
        /// Key handed to TransactionManager to decide whether a call joins an open transaction or
        /// runs as a single execution.
        /// </summary>
        private string token;

        public string Token
        {
            get => token;
            set
            {
                token = value;
            }
        }

        private CylaLia.BaseLayer.DI.DataBrowser browser;
        private CylaLia.BaseLayer.DI.UserFields userfields;
        #region Properties
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is built once and cached, so repeated reads return the same instance
                // and it is added to disposables only once. The lambda reads the COM Browser
                // property again each time it is invoked rather than holding the value read here.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(accountsegmentationcategories.Browser, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => accountsegmentationcategories.Browser, NameProperty = nameof(Browser) });
                }
                return browser;
            }
        }
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Same lazy pattern as Browser: built and registered in disposables only on the
                // first read.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(accountsegmentationcategories.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => accountsegmentationcategories.UserFields, NameProperty = nameof(UserFields) });
                }
                return userfields;
            }
        }
        /// <summary>
        /// Scalar properties keep no local copy; every get and set goes straight to the COM object.
        /// </summary>
        public int SegmentID
        {
            get { return accountsegmentationcategories.SegmentID; }
            set { accountsegmentationcategories.SegmentID = value; }
        }
        public string Code
        {
            get { return accountsegmentationcategories.Code; }
            set { accountsegmentationcategories.Code = value; }
        }
        public string Name
        {
            get { return accountsegmentationcategories.Name; }
            set { accountsegmentationcategories.Name = value; }
        }
        public string ShortName
        {
            get { return accountsegmentationcategories.ShortName; }
            set { accountsegmentationcategories.ShortName = value; }
        }

        #endregion

        #region Methods
        ///<summary>
        /// 
        ///bstrFileName - type: System.String
        ///</summary>
        public void SaveToFile(string bstrFileName)
        {
            // The COM call runs first, so Execute is only reached if the write to the file does
            // not throw.
            accountsegmentationcategories.SaveToFile(bstrFileName);

            Execute(OriginalSapObject, "SaveToFile");
        }
        ///<summary>
        /// 
        ///pbstrFileName - type: System.String&
        ///</summary>
        public void SaveXML(ref string pbstrFileName)
        {
            accountsegmentationcategories.SaveXML(ref pbstrFileName);

            Execute(OriginalSapObject, "SaveXML");
        }
        /// <summary>
        /// Unlike the other methods, this neither calls Execute nor consults TransactionManager.
        /// </summary>
        public string GetAsXML()
        {
            return accountsegmentationcategories.GetAsXML();
        }

        ///<summary>
        /// 
        ///lSegmentId - type: System.Int32
        ///bstrCode - type: System.String
        ///returnType: System.Boolean
        ///</summary>
        public bool GetByKey(int lSegmentId, string bstrCode)
        {
            // Both branches do identical work, returning the COM result unchanged after Execute.
            // The only difference is whether SingleExecutionWithoutTransaction wraps the call when
            // no transaction is open for Token.
            if (TransactionManager.InTransaction(Token)) {

                bool retVal = accountsegmentationcategories.GetByKey(lSegmentId, bstrCode);
                Execute(OriginalSapObject, "GetByKey");
                return retVal;
            }

            return TransactionManager.SingleExecutionWithoutTransaction<bool>(() => {
                bool retVal = accountsegmentationcategories.GetByKey(lSegmentId, bstrCode);
                Execute(OriginalSapObject, "GetByKey");
                return retVal;
            }, Token);
        }

        ///<summary>
        /// 
        ///returnType: System.Int32
        ///</summary>
        public int Add()
        {
            // The int from the COM Add is passed back unchanged, and Execute runs whatever that
            // value is, so callers must check it themselves.
            if (TransactionManager.InTransaction(Token)) {
                int retVal = accountsegmentationcategories.Add();
                Execute(OriginalSapObject, "Add");
                return retVal;
            }

            return TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
                int retVal = accountsegmentationcategories.Add();
                Execute(OriginalSapObject, "Add");
                return retVal;
            }, Token);
        }
        ///<summary>
        /// 
        ///returnType: System.Int32
        ///</summary>
        public int Update()
        {
            if (TransactionManager.InTransaction(Token)) {
                int retVal = accountsegmentationcategories.Update();
                Execute(OriginalSapObject, "Update");
                return retVal;
            }

            return TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
                int retVal = accountsegmentationcategories.Update();
                Execute(OriginalSapObject, "Update");
                return retVal;
            }, Token);
        }
        ///<summary>
        /// 
        ///returnType: System.Int32
        ///</summary>
        public int Remove()
        {
            if (TransactionManager.InTransaction(Token)) {
                int retVal = accountsegmentationcategories.Remove();
                Execute(OriginalSapObject, "Remove");
                return retVal;
            }

            return TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
                int retVal = accountsegmentationcategories.Remove();
                Execute(OriginalSapObject, "Remove");
                return retVal;
            }, Token);
        }
        #endregion

        /// <summary>
        /// After this call OriginalSapObject and the backing field are null, so any later property
        /// or method access on this instance has no COM object to forward to and fails with a
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return accountsegmentationcategories;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The cast through dynamic defers the type check to runtime, so an object that cannot
            // convert to AccountSegmentationCategories fails here when this runs rather than at
            // compile time.
            accountsegmentationcategories = (dynamic)newObject;
        }
    }
}
