/*
 * Wraps an SAP Business One QueryCategories COM object behind the CylaLia QueryCategories
 * interface. Simple properties pass straight through to the COM object. The UserFields and Browser
 * child objects are wrapped on first access, cached, and registered in disposables. Add, Update
 * and GetByKey run through TransactionManager, keyed by Token. After each COM call, except
 * GetAsXML, Execute is called with the object and the method name.
 */
using System;
using System.Security.Cryptography;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.QueryCategories))]
    class QueryCategoriesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.QueryCategories
	{
		SAPbobsCOM.QueryCategories querycategories;
		/// <summary>
		/// Backing store for Token, which TransactionManager uses to look up the caller's
		/// transaction context.
		/// </summary>
		string pqh;
		CylaLia.BaseLayer.DI.UserFields userfields;
		CylaLia.BaseLayer.DI.DataBrowser browser;

        public SAPbobsCOM.QueryCategories OriginalSapObject
		{
			get
			{
				return querycategories;
			}
			private set
			{
				querycategories = value;
			}
		}

		public QueryCategoriesSap(SAPbobsCOM.QueryCategories __querycategories)
		{
			OriginalSapObject = __querycategories;
		}

        public string Token { set { pqh = value; } get { return pqh; } }

        public int Code
		{
			get{ return querycategories.Code; }
		}

		public string Name
		{
			get{ return querycategories.Name; }
			set{ querycategories.Name = value; }
		}

		public CylaLia.BaseLayer.DI.UserFields UserFields
		{
			get
			{
				// The wrapper is built only once, so each later call returns the same instance and
				// adds no duplicate entry to disposables. The descriptor stores a delegate that
				// re-reads the live COM property instead of keeping a fixed reference to it.
				if(userfields == null)
				{ 
					userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(querycategories.UserFields, this);
					disposables.Add(new DisposeDecriptor()
					{
						BaseObject = userfields, 
						GetOriginSAPValueMethod = delegate { return querycategories.UserFields; },
						NameProperty = "UserFields"
					});
				}
				return userfields;
			}
		}

		public CylaLia.BaseLayer.DI.DataBrowser Browser
		{
			get
			{
				if(browser == null)
				{ 
					browser = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(querycategories.Browser, this);
					disposables.Add(new DisposeDecriptor()
					{
						BaseObject = browser, 
						GetOriginSAPValueMethod = delegate { return querycategories.Browser; },
						NameProperty = "Browser"
					});
				}
				return browser;
			}
		}

		public string Permissions
		{
			get{ return querycategories.Permissions; }
			set{ querycategories.Permissions = value; }
		}

		public int Add()
		{
			// If a transaction is already open for Token, the add runs directly inside it.
			// Otherwise it is handed to SingleExecutionWithoutTransaction with the same token. The
			// COM return code is passed back unchanged either way.
			return TransactionManager.InTransaction(Token) ? OriginalAdd() : TransactionManager.SingleExecutionWithoutTransaction(OriginalAdd, Token);
		}

        private int OriginalAdd()
        {
            int res = querycategories.Add();
            // Execute runs after the COM call, so the return code is captured first.
            Execute(OriginalSapObject, "Add");
            return res;
        }

        public int Update()
		{
            return TransactionManager.InTransaction(Token) ? OriginalUpdate() : TransactionManager.SingleExecutionWithoutTransaction(OriginalUpdate, Token);
        }

        private int OriginalUpdate()
        {
            int ret = querycategories.Update();
            Execute(OriginalSapObject, "Update");
            return ret;
        }

        public bool GetByKey(int lID)
		{
            int correctLId = lID;
            return TransactionManager.InTransaction(Token) ? DoGetByKey(correctLId) : TransactionManager.SingleExecutionWithoutTransaction(() => DoGetByKey(correctLId), Token);
		}

        private bool DoGetByKey(int lID)
        {
            bool res = querycategories.GetByKey(lID);
            Execute(OriginalSapObject, "GetByKey");
            return res;
        }

        public void SaveXML(ref string FileName)
		{
			querycategories.SaveXML(ref FileName); 
            Execute(OriginalSapObject, "SaveXML");
		}

		public string GetAsXML()
		{
			var ret = querycategories.GetAsXML();
			return ret;
		}

		public void SaveToFile(string FileName)
		{
			querycategories.SaveToFile(FileName); 
            Execute(OriginalSapObject, "SaveToFile");
		}

		#region IbaseSap implementation

        /// <summary>
        /// Releases the COM object and clears the field. After this, any property or method that
        /// reads querycategories throws a NullReferenceException.
        /// </summary>
        public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
        }

        #endregion

        public override object GetOriginalSapObject()
        {
            return querycategories;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts the value at runtime, so an object that does not implement
            // SAPbobsCOM.QueryCategories fails here with a runtime binder exception.
            this.querycategories = (dynamic)newObject;
        }
	}
}
