/*
 * Wraps an SAPbobsCOM.Forms1099 COM object behind the Forms1099 interface, forwarding each
 * property and method to it. The Browser, UserFields and Boxes1099 child objects are wrapped on
 * first access and cached, and each is recorded in disposables. GetByKey, Add, Update and Remove
 * run directly when the Token is already in a transaction, and otherwise go through
 * TransactionManager.SingleExecutionWithoutTransaction. Each forwarding method except GetAsXML
 * calls Execute after its COM call. DisposeImp releases the COM object and clears the reference.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.Common;
    using System;
    using CylaLia.BaseLayer.Connection.Transactions;
    [Wraps(WrapperType = typeof(SAPbobsCOM.Forms1099))]
    internal class Forms1099Sap : BaseCOMBridge, Forms1099
        , IBaseSap
#region IWrapper Members
    {
        /// <summary>
        /// Raw COM object that every member forwards to. SetOriginalSapObject replaces it, and
        /// DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.Forms1099 forms1099;

        public SAPbobsCOM.Forms1099 OriginalSapObject
        {
            
            get => forms1099;
            private set => forms1099 = value;
                }
        public Forms1099Sap(SAPbobsCOM.Forms1099 __forms1099)
        {
            forms1099 = __forms1099;
        }

        private string token;
        /// <summary>
        /// Token is passed to TransactionManager to decide whether a transaction is already open
        /// and to run single executions.
        /// </summary>
        public string Token { get => token; set => token = value; }
        #endregion

        private DataBrowser browser;
        /// <summary>
        ///	This attribute is used by the Forms1099 to declare or to return the data browser.
        /// </summary>
        public DataBrowser Browser
        {
            get
            {
                // The wrapper is built only once. The descriptor's lambda reads the forms1099
                // field each time it runs, so after SetOriginalSapObject it returns the new
                // object's Browser, not the one captured here.
                if (null == browser)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(forms1099.Browser, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => forms1099.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }


        private UserFields userfields;
        /// <summary>
        /// UserFields property - business object's data source for user fields.
        /// </summary>
        public UserFields UserFields
        {
            get
            {
                // Same lazy pattern as Browser: the first read wraps and registers the child, and
                // later reads return the cached wrapper.
                if (null == userfields)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(forms1099.UserFields, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => forms1099.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }


        /// <summary>
        /// Form code
        /// </summary>
        public int FormCode
        {
            // Read-only here; no setter is exposed.
            get => forms1099.FormCode;
        }

        /// <summary>
        /// Form name
        /// </summary>
        public string Form1099
        {
            set
            {

                forms1099.Form1099 = value;
            }
            get => forms1099.Form1099;
            }
        

        private Boxes1099 boxes1099;
        /// <summary>
        /// Boxes 1099 data source
        /// </summary>
        public Boxes1099 Boxes1099
        {
            get
            {
                // Same lazy pattern as Browser, registered under the name "Boxes1099".
                if (null == boxes1099)
                {
                    boxes1099 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Boxes1099>(forms1099.Boxes1099, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = boxes1099, GetOriginSAPValueMethod = () => forms1099.Boxes1099, NameProperty = "Boxes1099" });
                }
                return boxes1099;
            }
        }

        /// <summary>
        /// Saves the report to a file.
        /// </summary>
        public void SaveToFile(string bstrFileName)
        {
            forms1099.SaveToFile(bstrFileName);
            // Execute runs only after the COM call returns, receiving the raw object and the
            // method name.
            Execute(OriginalSapObject, "SaveToFile");
       }

        /// <summary>
        /// Saves a report to an XML file.
        /// </summary>
        public void SaveXML(ref string pbstrFileName)
        {
            forms1099.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
       }

        /// <summary>
        /// Retrieves the associated report data as an XML string.
        /// </summary>
        public string GetAsXML()
        {
            // Unlike the other forwarding methods, this one does not call Execute.
            return forms1099.GetAsXML();
        }

        /// <summary>
        /// Retrieves a 1099 object.
        /// </summary>
        public bool GetByKey(int lFormCode)
        {
            // If Token has an open transaction, DoGetByKey runs inline. Otherwise the same local
            // function is passed to SingleExecutionWithoutTransaction.
            return TransactionManager.InTransaction(Token) ? DoGetByKey() : TransactionManager.SingleExecutionWithoutTransaction(DoGetByKey, Token);
            bool DoGetByKey()
            {
                // The COM result is kept, Execute is called, and then the result is returned
                // unchanged.
                bool ret =  forms1099.GetByKey(lFormCode);
                Execute(OriginalSapObject, "GetByKey");
                return ret;
            }
        }

        /// <summary>
        /// Adds a new business object.
        /// </summary>
        public int Add()
        {
            // Same routing as GetByKey. The int code from the COM Add is returned as is.
            return TransactionManager.InTransaction(Token) ? DoAdd() : TransactionManager.SingleExecutionWithoutTransaction(DoAdd, Token);
            int DoAdd()
            {
                int ret =  forms1099.Add();
                Execute(OriginalSapObject, "Add");
                return ret;
            }
        }

        /// <summary>
        /// Updates an existing business object.
        /// </summary>
        public int Update()
        {
            // Same routing as GetByKey, for Update.
            return TransactionManager.InTransaction(Token) ? DoUpdate() : TransactionManager.SingleExecutionWithoutTransaction(DoUpdate, Token);
            int DoUpdate()
            {
                int ret =  forms1099.Update();
                Execute(OriginalSapObject, "Update");
                return ret;
            }
        }

        /// <summary>
        /// Removes an existing business object.
        /// </summary>
        public int Remove()
        {
            // Same routing as GetByKey, for Remove.
            return TransactionManager.InTransaction(Token) ? DoRemove() : TransactionManager.SingleExecutionWithoutTransaction(DoRemove, Token);
            int DoRemove()
            {
                int ret =  forms1099.Remove();
                Execute(OriginalSapObject, "Remove");
                return ret;
            }
        }



        #region IDisposable Members

        public override void DisposeImp()
        {
            // After release the reference is nulled, so any later member call on this wrapper
            // dereferences null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
            }

        public override object GetOriginalSapObject()
        {
            return forms1099;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws if newObject is not a Forms1099. Cached child wrappers stay as they
            // are, while their disposables lambdas now read from the new object.
            forms1099 = (SAPbobsCOM.Forms1099)newObject;

        }

        #endregion
    }
}
