/*
 * Wraps a COM LocalEra object behind the LocalEra interface and forwards properties and calls to
 * the held COM object. The Browser and UserFields child objects are wrapped on first access and
 * registered in disposables, each with a delegate that re-reads the COM value. GetByKey runs the
 * lookup directly when Token's transaction is open, and otherwise through a single execution
 * without a transaction. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.LocalEra))]
    class LocalEraSap : BaseCOMBridge, LocalEra
    {
        private SAPbobsCOM.LocalEra localera;

        public SAPbobsCOM.LocalEra OriginalSapObject
        {
            get
            {
                return this.localera;
            }
            private set
            {
                this.localera = value;
            }
        }

        public LocalEraSap(SAPbobsCOM.LocalEra __localera)
        {
            localera = __localera;
        }

        public string Token
        {
            get;
            set;
        }


        DataBrowser browser = null;
        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // The wrapper is built only on the first read, and later reads return the
                    // cached instance.
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(localera.Browser, this);
                    // Registers the wrapper together with its property name and a delegate that
                    // reads localera.Browser again.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => localera.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        UserFields userfields = null;
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(localera.UserFields, this);
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => localera.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }


		public string EraName
		{
			get 
			{ 
					return localera.EraName;
			}
		}

		public DateTime StartDate
		{
			get 
			{ 
					return localera.StartDate;
			}
		}

		public string Code
		{
			get 
			{ 
					return localera.Code;
			}
		}

		public void SaveToFile(string bstrFileName)
		{
			localera.SaveToFile(bstrFileName);
			// Execute is called only after the COM call returns, with the original object and the
			// method name.
			this.Execute(OriginalSapObject, "SaveToFile");

		}

		public void SaveXML(ref string pbstrFileName)
		{
			localera.SaveXML(ref pbstrFileName);
			this.Execute(OriginalSapObject, "SaveXML");

		}

		public string GetAsXML()
		{
			string implResult= localera.GetAsXML();
			
			return implResult;

		}

		public bool GetByKey(string bstrCode)
		{
			// The local copy is what the lambda below captures.
			string bstrCodeLocal = bstrCode;
            // If Token has an open transaction, the COM lookup and Execute run inline. Otherwise
            // the same steps are wrapped by SingleExecutionWithoutTransaction, and its bool result
            // is returned.
            if (TransactionManager.InTransaction(Token))
            {
                var result = localera.GetByKey(bstrCodeLocal);

                this.Execute(OriginalSapObject, "GetByKey");

                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
            {
                var result = localera.GetByKey(bstrCodeLocal);
                this.Execute(OriginalSapObject, "GetByKey");
                return result;

            }, Token);
        }

		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;

		}

		public override object GetOriginalSapObject()
		{
			object implResult= localera;
			return implResult;
		
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException if newObject is not a LocalEra.
			localera = (SAPbobsCOM.LocalEra)newObject;

		}

	}
}
