/*
 * Wraps a SAPbobsCOM.StockTaking COM object behind the StockTaking interface, forwarding item
 * code, warehouse and counted quantity straight to it. Add and GetByKey call the COM object
 * directly while the Token's transaction is open, and otherwise go through a single execution
 * without a transaction under the same Token. After most COM calls the base Execute is told which
 * operation ran. UserFields and Browser are wrapped lazily and registered in disposables with a
 * delegate that reads the matching COM property.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.StockTaking))]
    internal class StockTakingSap : BaseCOMBridge, StockTaking
    {
        /// <summary>
        /// Shares its backing field with stocktaking, so setting it changes the object that every
        /// forwarding member calls.
        /// </summary>
        public SAPbobsCOM.StockTaking OriginalSapObject { get => stocktaking; private set => stocktaking = value; }

        private SAPbobsCOM.StockTaking stocktaking;
        public StockTakingSap(SAPbobsCOM.StockTaking __stocktaking)
        { stocktaking = __stocktaking; }

        private string _token;
        public string Token { get => _token; set => _token = value; }

        public string ItemCode { get => stocktaking.ItemCode; set => stocktaking.ItemCode = value; }
        public string WarehouseCode { get => stocktaking.WarehouseCode; set => stocktaking.WarehouseCode = value; }
        public double Counted { get => stocktaking.Counted; set => stocktaking.Counted = value; }
        private UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Built only on first access; later reads return this cached wrapper even if
                    // SetOriginalSapObject later replaces stocktaking.
                    userfields = Wrapper.Wrapper.GetWrapper(stocktaking.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => stocktaking.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        private DataBrowser browser;
        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper(stocktaking.Browser, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => stocktaking.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        public int Add()
        {
            Int32 __retValue;
            // Inside an open transaction the COM call runs directly. Execute follows the call, so
            // it is told about a completed Add, and the SAP result code is returned unchanged.
            if (TransactionManager.InTransaction(Token))
            {
                __retValue = stocktaking.Add();
                Execute(OriginalSapObject, "Add");
                return __retValue;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var __innerRetValue = stocktaking.Add();
                Execute(OriginalSapObject, "Add");
                return __innerRetValue;
            }, Token);
        }

        /// <summary>
        /// FileName is passed by ref, so any value the COM method writes back reaches the caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            stocktaking.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// Unlike the other operations, this one does not report to Execute.
        /// </summary>
        public string GetAsXML()
        {
            String __retValue;
            __retValue = stocktaking.GetAsXML();
            return __retValue;
        }

        public void SaveToFile(string FileName)
        {
            stocktaking.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public Boolean GetByKey(string bstrItemCode, string bstrWhsCode)
        {
            Boolean __retValue;
            if (TransactionManager.InTransaction(Token))
            {
                __retValue = stocktaking.GetByKey(bstrItemCode, bstrWhsCode);
                Execute(OriginalSapObject, "GetByKey");
                return __retValue;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var __innerRetValue = stocktaking.GetByKey(bstrItemCode, bstrWhsCode);
                Execute(OriginalSapObject, "GetByKey");
                return __innerRetValue;
            }, Token);
        }

        public override void DisposeImp()
        {
            // After this, members that forward to stocktaking would dereference null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override Object GetOriginalSapObject()
        {
            Object __retValue;
            __retValue = stocktaking;
            return __retValue;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not a
            // StockTaking throws when it is assigned.
            stocktaking = (dynamic)newObject;
        }
    }
}
