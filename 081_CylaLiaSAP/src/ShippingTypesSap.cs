/*
 * Wraps a SAPbobsCOM.ShippingTypes COM object behind the DI ShippingTypes interface and forwards
 * properties and calls to it. GetByKey, Add, Update and Remove first ask the transaction manager
 * whether the Token is inside a transaction. If it is, they call the COM object directly; if not,
 * they run the same call through SingleExecutionWithoutTransaction with that Token. After each of
 * these calls, and after both save methods, the raw object and the operation name go to the base
 * Execute. Browser and UserFields are wrapped on first access, cached, and registered in
 * disposables.
 */
using System;
using System.Collections.Generic;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    /// <summary>
    /// The class attributes are declarative; the Wraps attribute names the SAP COM type this bridge
    /// corresponds to.
    /// </summary>
    [Log("detailed")]
    [Wraps(WrapperType = typeof(SAPbobsCOM.ShippingTypes))]
    class ShippingTypesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ShippingTypes
    {
        /// <summary>
        /// This is the single wrapped COM object. Every property, every operation and both cached
        /// child wrappers read from it, so replacing it changes what they all see.
        /// </summary>
        private SAPbobsCOM.ShippingTypes shippingtypes;
        private string token;
        private CylaLia.BaseLayer.DI.DataBrowser browser;
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public SAPbobsCOM.ShippingTypes OriginalSapObject
        {
            get
            {
                return shippingtypes;
            }
            private set
            {
                shippingtypes = value;
            }
        }

        public ShippingTypesSap(SAPbobsCOM.ShippingTypes __shippingtypes)
        {
            this.shippingtypes = __shippingtypes;
        }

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
        /// <summary>
        /// The wrapper is built once, from the Browser of the current COM object, and later calls
        /// return the cached one.
        /// </summary>
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {

                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(shippingtypes.Browser, this);
                    // The descriptor holds a delegate, not a value, so it reads Browser again from
                    // whatever object shippingtypes refers to at the time the delegate runs.
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return this.shippingtypes.Browser; }, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {

                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(shippingtypes.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return this.shippingtypes.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        /// <summary>
        /// Code is read-only here; GetByKey takes the code as its argument to load a record.
        /// </summary>
        public int Code
        {
            get
            {

                return shippingtypes.Code;

            }
        }

        public string Name
        {
            get
            {

                return shippingtypes.Name;

            }
            set
            {

                shippingtypes.Name = value;

            }
        }

        public string Website
        {
            get
            {

                return shippingtypes.Website;

            }
            set
            {

                shippingtypes.Website = value;

            }
        }

        /// <summary>
        /// The file is written before Execute is called, so an exception from SaveToFile skips the
        /// Execute call.
        /// </summary>
        public void SaveToFile(string bstrFileName)
        {
            shippingtypes.SaveToFile(bstrFileName);
            Execute(this.OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            shippingtypes.SaveXML(ref pbstrFileName);
            Execute(this.OriginalSapObject, "SaveXML");
        }

        /// <summary>
        /// Unlike the other operations, this method only returns the XML string and makes no call
        /// to Execute.
        /// </summary>
        public string GetAsXML()
        {
            string ret;
            ret = shippingtypes.GetAsXML();
            return ret;
        }
        /// <summary>
        /// lCode is copied into a local, and the same read then runs on whichever branch applies.
        /// The bool from the COM call is returned unchanged on both branches.
        /// </summary>
        public bool GetByKey(int lCode)
        {
            bool ret;
            int pInt = lCode;
            // Both the transaction check and the single-execution path are keyed by Token.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                ret = shippingtypes.GetByKey(pInt);
                this.Execute(this.OriginalSapObject, "GetByKey");
            }
            else
                ret = BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => { bool bl = shippingtypes.GetByKey(pInt); Execute(this.OriginalSapObject, "GetByKey"); return bl; }, this.Token);
            return ret;
        }
        /// <summary>
        /// Add, Update and Remove all follow GetByKey's two-branch pattern. Each returns the COM
        /// call's int result as is and does not check it.
        /// </summary>
        public int Add()
        {
            int ret;
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                ret = shippingtypes.Add();
                this.Execute(this.OriginalSapObject, "Add");
            }
            else
                ret = BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => { int i = shippingtypes.Add(); Execute(this.OriginalSapObject, "Add"); return i; }, this.Token);
            return ret;
        }
        public int Update()
        {
            int ret;
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                ret = shippingtypes.Update();
                this.Execute(this.OriginalSapObject, "Update");
            }
            else
                ret = BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => { int i = shippingtypes.Update(); Execute(this.OriginalSapObject, "Update"); return i; }, this.Token);
            return ret;
        }
        public int Remove()
        {
            int ret;
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                ret = shippingtypes.Remove();
                this.Execute(this.OriginalSapObject, "Remove");
            }
            else
                ret = BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => { int i = shippingtypes.Remove(); Execute(this.OriginalSapObject, "Remove"); return i; }, this.Token);
            return ret;
        }
        /// <summary>
        /// The COM object is released first and the reference is nulled after, so any later
        /// forwarding call through this wrapper finds a null object.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.shippingtypes;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any object that is not a ShippingTypes.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.shippingtypes = (SAPbobsCOM.ShippingTypes)newObject;
        }
    }
}
