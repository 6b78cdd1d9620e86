/*
 * Wraps a SAP Business One DI API UserQueries COM object behind the library's UserQueries
 * interface. Scalar properties pass straight through to the COM object, and the enum property is
 * converted in both directions. Browser and UserFields are wrapped on first access and registered
 * with the base class's disposables. GetByKey, Add, Update and Remove run directly when Token is
 * in a transaction, or otherwise inside TransactionManager.SingleExecutionWithoutTransaction;
 * after the COM call each reports its own name through Execute. DisposeImp releases the COM object
 * and clears the field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserQueries))]
    class UserQueriesSap: BaseCOMBridge, UserQueries
    {
        #region ORIGINAL

        /// <summary>
        /// The one COM instance every member forwards to. It becomes null after DisposeImp and can
        /// be replaced through SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.UserQueries userqueries;

        public SAPbobsCOM.UserQueries OriginalSapObject
        {
            get { return userqueries; }
            private set { userqueries = value; }
        }

        public UserQueriesSap(SAPbobsCOM.UserQueries __userqueries)
        {
            OriginalSapObject = __userqueries;
        }
        #endregion

        #region COMPATIBILITY_PROPERTIES_FIELDS

        /// <summary>
        /// Only stored here; every transactional method passes it to TransactionManager to choose
        /// and scope how the COM call runs.
        /// </summary>
        private string token;

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        private DataBrowser browser;

        public DataBrowser Browser
        {
            get
            {
                // The wrapper is built once and cached. Later reads see a non-null field, so the
                // disposables entry is added only once. The delegate reads userqueries.Browser
                // again at call time rather than using the cached wrapper.
                if (null == browser)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(userqueries.Browser, this);
                    disposables.Add(new DisposeDecriptor()
                    {BaseObject = browser, GetOriginSAPValueMethod = () => { return userqueries.Browser; }, NameProperty = "Browser" });
                }
                    
                return browser;
            }
        }

        private UserFields userfields;

        public UserFields UserFields
        {
            get
            {
                // Same lazy pattern as Browser: one wrapper, one disposables entry, and a delegate
                // that reads the current COM UserFields value.
                if (null == userfields)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(userqueries.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    { BaseObject = userfields, GetOriginSAPValueMethod = () => { return userqueries.UserFields; }, NameProperty = "UserFields" });
                }
                    
                return userfields;
            }
        }

        public int InternalKey
        {
            // Read-only; the value comes from the COM object.
            get { return userqueries.InternalKey; }
        }

        public int QueryCategory
        {
            get
            {
                return userqueries.QueryCategory;
            }
            set
            {
                userqueries.QueryCategory = value;
            }
        }

        public string QueryDescription
        {
            get
            {
                return userqueries.QueryDescription;
            }
            set
            {
                userqueries.QueryDescription = value;
            }
        }

        public string Query
        {
            get
            {
                return userqueries.Query;
            }
            set
            {
                userqueries.Query = value;
            }
        }

        public string ProcedureAlias
        {
            get
            {
                return userqueries.ProcedureAlias;
            }
            set
            {
                userqueries.ProcedureAlias = value;
            }
        }

        public string ProcedureName
        {
            get
            {
                return userqueries.ProcedureName;
            }
            set
            {
                userqueries.ProcedureName = value;
            }
        }

        public UserQueryTypeEnum QueryType
        {
            get
            {
                // Wrapper.ConvertEnum maps the COM enum to the library enum here, and the setter
                // maps it back the other way.
                return Wrapper.Wrapper.ConvertEnum<UserQueryTypeEnum>(userqueries.QueryType);
            }
            set
            {
                userqueries.QueryType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.UserQueryTypeEnum>(value);
            }
        }


        public void SaveToFile(string bstrFileName)
        {
            userqueries.SaveToFile(bstrFileName);
            // Execute runs only after the COM save returns, so nothing is reported if SaveToFile
            // throws.
            base.Execute(OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            // The name is passed by reference, so any value the COM call writes into pbstrFileName
            // reaches the caller.
            userqueries.SaveXML(ref pbstrFileName);
            base.Execute(OriginalSapObject, "SaveXML");
        }

        public string GetAsXML()
        {
            // Unlike the save methods, this read does not call Execute.
            return userqueries.GetAsXML();
        }

        public bool GetByKey(int lInternalKey, int lQcategory)
        {
            // If Token already has an active transaction, the COM call and the Execute report run
            // inline. Otherwise the same two steps run as a lambda handed to
            // SingleExecutionWithoutTransaction, and its result is returned unchanged.
            if (TransactionManager.InTransaction(Token))
            {
                var rslt = userqueries.GetByKey(lInternalKey, lQcategory);
                Execute(OriginalSapObject, "GetByKey");
                return rslt;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var rslt = userqueries.GetByKey(lInternalKey, lQcategory);
                    Execute(OriginalSapObject, "GetByKey");
                    return rslt;
                }, Token);
            }
        }

        public int Add()
        {
            // Same transaction branching as GetByKey. The COM return code is passed back as is,
            // and Execute runs only after the Add call returns.
            if (TransactionManager.InTransaction(Token))
            {
                var rslt = userqueries.Add();
                Execute(OriginalSapObject, "Add");
                return rslt;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int rslt = userqueries.Add();
                    Execute(OriginalSapObject, "Add");
                    return rslt;
                }, Token);
            }
        }

        public int Update()
        {
            // Same branching as Add. Field changes made through the property setters are sent by
            // this call.
            if (TransactionManager.InTransaction(Token))
            {
                var rslt = userqueries.Update();
                Execute(OriginalSapObject, "Update");
                return rslt;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int rslt = userqueries.Update();
                    Execute(OriginalSapObject, "Update");
                    return rslt;
                }, Token);
            }
        }

        public int Remove()
        {
            // Same branching as Add, applied to the COM Remove call.
            if (TransactionManager.InTransaction(Token))
            {
                var rslt = userqueries.Remove();
                Execute(OriginalSapObject, "Remove");
                return rslt;
            }
            else
            {
                return TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    int rslt = userqueries.Remove();
                    Execute(OriginalSapObject, "Remove");
                    return rslt;
                }, Token);
            }
        }
        #endregion

        #region IBaseSap

        public override void DisposeImp()
        {
            // The field is cleared after the release, so any later forwarded member would operate
            // on null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return userqueries;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws if newObject is not a SAPbobsCOM.UserQueries. The cached browser and
            // userfields wrappers are left as they were.
            userqueries = (SAPbobsCOM.UserQueries)newObject;
        }
        #endregion
    }
}
