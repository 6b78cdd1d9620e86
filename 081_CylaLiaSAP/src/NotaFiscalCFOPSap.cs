/*
 * Adapts a SAP Business One NotaFiscalCFOP COM object to the CylaLia NotaFiscalCFOP interface,
 * passing scalar properties straight through. Add, Update, Remove and GetByKey run the SAP call
 * directly when TransactionManager reports an open transaction for Token, and otherwise hand it to
 * SingleExecutionWithoutTransaction. Either way, Execute is called with the object and the
 * operation name. UserFields and Browser are wrapped on first read, cached and recorded in
 * disposables.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System.Collections.Generic;

using CylaLia.BaseLayer.Connection.Transactions;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.NotaFiscalCFOP))]
    class NotaFiscalCFOPSap : BaseCOMBridge, CylaLia.BaseLayer.DI.NotaFiscalCFOP
    {
        /// <summary>
        /// Every property and method reads this field at call time, so replacing it through
        /// SetOriginalSapObject redirects them all.
        /// </summary>
        private SAPbobsCOM.NotaFiscalCFOP notafiscalcfop;
        public SAPbobsCOM.NotaFiscalCFOP OriginalSapObject { get { return notafiscalcfop; } private set { notafiscalcfop = value; } }
        public NotaFiscalCFOPSap(SAPbobsCOM.NotaFiscalCFOP __notafiscalcfop)
        {
            notafiscalcfop = __notafiscalcfop;
        }
        #region private properties
        /// <summary>
        /// This is the backing field of Token, the key handed to TransactionManager to choose which
        /// execution path each SAP call takes.
        /// </summary>
        string oms;
        UserFields userfields;
        DataBrowser browser;
        #endregion
        #region public properties
        public string Token { get { return oms; } set { oms = value; } }
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper(notafiscalcfop.UserFields, this);
                    // The descriptor stores a lambda that reads notafiscalcfop.UserFields when it
                    // is invoked, so it yields the SAP object current at that moment rather than
                    // the one seen here.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return notafiscalcfop.UserFields; }, NameProperty = "UserFields" });
                }

                return userfields;
            }
        }
        public string Description { get { return notafiscalcfop.Description; } set { notafiscalcfop.Description = value; } }
        public string Code { get { return notafiscalcfop.Code; } set { notafiscalcfop.Code = value; } }
        public string Application { get { return notafiscalcfop.Application; } set { notafiscalcfop.Application = value; } }
        public DataBrowser Browser
        {
            get
            {
                // Browser uses the same lazy pattern as UserFields: the first read wraps and
                // registers it, and later reads return the cached wrapper.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper(notafiscalcfop.Browser, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => { return notafiscalcfop.Browser; }, NameProperty = "Browser" });
                }

                return browser;
            }
        }
        #endregion
        #region methods
        public int Add()

        {
            // Inside an open transaction the SAP call runs directly, Execute runs after Add
            // returns, and the SAP integer result is returned unchanged.
            if (TransactionManager.InTransaction(Token)) { var ret = notafiscalcfop.Add(); Execute(OriginalSapObject, "Add"); return ret; }
            // Without a transaction, the call and Execute are wrapped in a lambda, and the caller
            // gets the value that SingleExecutionWithoutTransaction returns.
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret = notafiscalcfop.Add(); Execute(OriginalSapObject, "Add"); return ret; }, Token);
            
        }

        public int Update()

        {
            if (TransactionManager.InTransaction(Token)) { var ret = notafiscalcfop.Update(); Execute(OriginalSapObject, "Update"); return ret; }
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret = notafiscalcfop.Update(); Execute(OriginalSapObject, "Update"); return ret; }, Token);
            
        }

        public int Remove()

        {
            if (TransactionManager.InTransaction(Token)) { var ret = notafiscalcfop.Remove(); Execute(OriginalSapObject, "Remove"); return ret; }
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret = notafiscalcfop.Remove(); Execute(OriginalSapObject, "Remove"); return ret; }, Token);
            
        }

        public bool GetByKey(int ID)
        {
            // GetByKey follows the same two paths and returns the bool SAP gives for key ID.
            if (TransactionManager.InTransaction(Token)) { var ret = notafiscalcfop.GetByKey(ID); Execute(OriginalSapObject, "GetByKey"); return ret; };
            return TransactionManager.SingleExecutionWithoutTransaction(() => { var ret = notafiscalcfop.GetByKey(ID); Execute(OriginalSapObject, "GetByKey"); return ret; }, Token);
        }

        public string GetAsXML()
        {
            return notafiscalcfop.GetAsXML();

        }

        public void SaveXML(ref string FileName)
        {
            // FileName is passed by ref, so any value SAP writes back reaches the caller.
            notafiscalcfop.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public void SaveToFile(string FileName)
        {
            notafiscalcfop.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }
        #endregion

        public override void DisposeImp()
        {
            // After the COM object is released and the reference cleared, the wrapper has no SAP
            // object until SetOriginalSapObject assigns one.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return notafiscalcfop;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException when newObject is not a NotaFiscalCFOP.
            notafiscalcfop = (SAPbobsCOM.NotaFiscalCFOP)newObject;
        }
    }
}
