/*
 * Exposes SAP Business One SBObob queries for item prices, items, users and warehouses as wrapped
 * recordsets, plus a currency-rate setter. Each query method wraps the raw SBObob result and
 * records it in the shared disposables list with a lambda that repeats the same call. It then
 * calls Execute with the method's name before returning the wrapper. SetCurrencyRate returns
 * nothing, so it only forwards the call and then calls Execute.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class SBObobSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SBObob
    {
        #region SBObob Members

        [Log]
        public CylaLia.BaseLayer.DI.Recordset GetItemPrice(string CardCode, string ItemCode, double amount, DateTime Date)
        {
            dynamic in1 = Wrapper.Wrapper.GetWrapper<Recordset>(sbobob.GetItemPrice(CardCode, ItemCode, amount, Date), this);
            {
                // The lambda captures all four arguments, so invoking it reissues the identical
                // price query rather than handing back the recordset already wrapped in in1.
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = in1, GetOriginSAPValueMethod = () => { return sbobob.GetItemPrice(CardCode, ItemCode, amount, Date); }, NameMethod = "GetItemPrice" });
            }
            // Execute runs only after registration, so the wrapper is already in disposables when
            // Execute is called.
            Execute(OriginalSapObject, "GetItemPrice");
            return in1;
        }

        [Log]
        public CylaLia.BaseLayer.DI.Recordset GetItemList()
        {
            dynamic in1 = Wrapper.Wrapper.GetWrapper<Recordset>(sbobob.GetItemList(), this);
            {
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = in1, GetOriginSAPValueMethod = () => { return sbobob.GetItemList(); }, NameMethod = "GetItemList" });
            }
            Execute(OriginalSapObject, "GetItemList");
            return in1;
        }

        [Log]
        public CylaLia.BaseLayer.DI.Recordset GetUserList()
        {
            dynamic in1 = Wrapper.Wrapper.GetWrapper<Recordset>(sbobob.GetUserList(), this);
            {
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = in1, GetOriginSAPValueMethod = () => { return sbobob.GetUserList(); }, NameMethod = "GetUserList" });
            }
            Execute(OriginalSapObject, "GetUserList");
            return in1;
        }

        [Log]
        public CylaLia.BaseLayer.DI.Recordset GetWareHouseList()
        {
            dynamic in1 = Wrapper.Wrapper.GetWrapper<Recordset>(sbobob.GetWareHouseList(), this);
            {
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = in1, GetOriginSAPValueMethod = () => { return sbobob.GetWareHouseList(); }, NameMethod = "GetWareHouseList" });
            }
            Execute(OriginalSapObject, "GetWareHouseList");
            return in1;
        }

        #endregion

        #region H2-30

        #region SBObob
        [Log]
        public void SetCurrencyRate(string Currency, DateTime Date, double Value, bool Update)
        {
            ((ISBObob)sbobob).SetCurrencyRate(Currency, Date, Value, Update);
            // Nothing is added to disposables here because this SBObob call returns no object to
            // wrap.
            Execute(OriginalSapObject, "SetCurrencyRate");
        }
        #endregion
        #endregion


    }
}
