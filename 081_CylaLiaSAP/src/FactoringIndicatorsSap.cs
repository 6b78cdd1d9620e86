/*
 * Wraps a SAPbobsCOM FactoringIndicators COM object behind the CylaLia DI FactoringIndicators
 * interface, forwarding IndicatorCode and IndicatorName reads and writes straight to it. Browser
 * and UserFields are wrapped on first access and registered in disposables together with a
 * delegate that re-reads the live SAP value. GetByKey, Add and Update run the SAP call directly
 * when TransactionManager reports a transaction for Token, and otherwise hand the same body to
 * SingleExecutionWithoutTransaction. After the COM call, each of those operations and both save
 * methods pass their method name to Execute.
 */
#region

using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.Connection.Transactions ;
#endregion

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.FactoringIndicators))]
    internal class FactoringIndicatorsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.FactoringIndicators
    {
        /// <summary>
        /// Every member reads and writes through this one field. SetOriginalSapObject replaces it,
        /// and DisposeImp sets it to null, so any member used after disposal throws a
        /// NullReferenceException.
        /// </summary>
        private SAPbobsCOM.FactoringIndicators factoringindicators;

        public SAPbobsCOM.FactoringIndicators OriginalSapObject
        {
            get
            {
                return factoringindicators;
            }
            private set
            {
                this.factoringindicators = value;
            }
        }

        public FactoringIndicatorsSap(SAPbobsCOM.FactoringIndicators __factoringindicators)
        {
            this.factoringindicators = __factoringindicators;
        }

        /// <summary>
        /// Token is only handed to TransactionManager, so it decides which transaction context
        /// GetByKey, Add and Update check.
        /// </summary>
        private string token;
        public string Token { get { return token; } set { token = value; } }

        private CylaLia.BaseLayer.DI.DataBrowser browser;
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is built once per instance, so later gets return the cached object
                // and only one descriptor is ever added. The lambda reads factoringindicators when
                // it is invoked, not when it is created, so it sees an object set later by
                // SetOriginalSapObject.
                if (browser == null)
                {
                    this.browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(factoringindicators.Browser, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => factoringindicators.Browser,
                        NameProperty = nameof(Browser)
                    });
                }
                return browser;
            }
        }
        private CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // The caching rule is the same as for Browser: one wrapper and one descriptor
                    // per instance.
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(factoringindicators.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => factoringindicators.UserFields,
                        NameProperty = nameof(UserFields)
                    });
                }
                return userfields;
            }
        }

        public string IndicatorCode
        {
            get
            {
                return factoringindicators.IndicatorCode;
            }
            set
            {
                factoringindicators.IndicatorCode = value;
            }
        }

        public string IndicatorName
        {
            get
            {
                return factoringindicators.IndicatorName;
            }
            set
            {
                factoringindicators.IndicatorName = value;
            }
        }

        public void SaveToFile(string bstrFileName)
        {
            factoringindicators.SaveToFile(bstrFileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            // pbstrFileName is passed by ref, so a value that SAP writes back reaches the caller.
            factoringindicators.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public string GetAsXML()
        {
            // GetAsXML alone skips Execute and ignores the transaction check.
            string ret = factoringindicators.GetAsXML();
            return ret;
        }

        public bool GetByKey(string bstrCode)
        {
            // Both branches run the same body and return the SAP result unchanged. They differ
            // only in whether SingleExecutionWithoutTransaction wraps the call.
            if (TransactionManager.InTransaction(Token))
            {
                var ret = factoringindicators.GetByKey(bstrCode);
                Execute(OriginalSapObject, "GetByKey");
                return ret;
            }
            else return TransactionManager.SingleExecutionWithoutTransaction(() =>
             {
                 var ret = factoringindicators.GetByKey(bstrCode);
                 Execute(OriginalSapObject, "GetByKey");
                 return ret;
             }, Token);



        }

        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                 // SAP's int result is returned as is, without any interpretation here.
                 var ret = factoringindicators.Add();
                Execute(OriginalSapObject, "Add");
                return ret;
            }
            else return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var ret = factoringindicators.Add();
                Execute(OriginalSapObject, "Add");
                return ret;
            }, Token);

        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                var ret = factoringindicators.Update();
                Execute(OriginalSapObject, "Update");
                return ret;
            }
            else return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var ret = factoringindicators.Update();
                Execute(OriginalSapObject, "Update");
                return ret;
            }, Token);
        }
        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared through the private
            // setter. The cached browser and userfields fields are not cleared here.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return factoringindicators;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A newObject of another type throws InvalidCastException, while null passes the cast.
            // Cached Browser and UserFields wrappers are kept as they are.
            this.factoringindicators = (SAPbobsCOM.FactoringIndicators)newObject;
        }
    }
}
