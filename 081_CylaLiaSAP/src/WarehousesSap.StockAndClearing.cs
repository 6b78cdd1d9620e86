/*
 * Exposes a warehouse's account settings, business place and its user-field and data-browser
 * objects by forwarding each property to the underlying warehouses object. Plain values are read
 * and written straight through on every access. The two object-valued properties are instead
 * wrapped once, cached in fields, and registered in the shared disposables list together with a
 * delegate that reads the current underlying value again.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
namespace CylaLia.SAP
{
    internal partial class WarehousesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Warehouses
    {
        #region Properties
        /// <summary>
        /// Account properties keep no local state; each get and set goes straight to the underlying
        /// object.
        /// </summary>
        public string ExpenseOffsetingAct
        {
            get { return warehouses.ExpenseOffsetingAct; }
            set { warehouses.ExpenseOffsetingAct = value; }
        }

        public string GoodsClearingAcc
        {
            get { return warehouses.GoodsClearingAcc; }
            set {warehouses.GoodsClearingAcc=value; }
        }

        public string StockAccount
        {
            get { return warehouses.StockAccount; }
            set { warehouses.StockAccount=value; }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {

                // The wrapper is built only on first access; later reads return the cached
                // instance, so all callers share one wrapper.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(warehouses.UserFields, this);
                    // The descriptor stores a lambda rather than a captured value, so each call of
                    // it reads warehouses.UserFields afresh.
                    this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => warehouses.UserFields, NameProperty = "UserFields" });
                }
                return userfields;

            }

        } // Type: SAPbobsCOM.UserFields
  


        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get {
                // Same lazy pattern as UserFields: one wrapper per instance, added to disposables
                // only when it is first created.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(warehouses.Browser, this);
                    this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => warehouses.Browser, NameProperty = "Browser" });
                }
                return browser;
            
            
            }
            
        } // Type: SAPbobsCOM.DataBrowser


        public int BusinessPlaceID
        {
            get { return warehouses.BusinessPlaceID; }
            set { warehouses.BusinessPlaceID=value; }
        } // Type: System.Int32


        public string PurchaseCreditAcc
        {
            get { return warehouses.PurchaseCreditAcc; }
            set { warehouses.PurchaseCreditAcc=value; }
        }

        #endregion

    }
}
