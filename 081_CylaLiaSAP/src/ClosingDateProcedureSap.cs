/*
 * Wraps a SAPbobsCOM ClosingDateProcedure COM object behind the ClosingDateProcedure interface,
 * exposing its fields as read-only properties and forwarding lookup and save calls. UserFields and
 * Browser are wrapped lazily and registered in the inherited disposables list. GetByKey picks its
 * execution path from TransactionManager using Token. Several forwarded calls are followed by
 * Execute with the COM object and the method name. DisposeImp releases the COM object, so it must
 * come after all other use.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ClosingDateProcedure))]
    class ClosingDateProcedureSap : CylaLia.SAP.BaseCom.BaseCOMBridge, ClosingDateProcedure, IDisposable
    {
        /// <summary>
        /// Every property and method reads or calls through this field, and SetOriginalSapObject
        /// and DisposeImp replace it.
        /// </summary>
        private SAPbobsCOM.ClosingDateProcedure closingdateprocedure;
        /// <summary>
        /// Passed to TransactionManager by GetByKey to find the transaction context of the call.
        /// </summary>
        private string token;

        public SAPbobsCOM.ClosingDateProcedure OriginalSapObject
        {
            get { return closingdateprocedure; }
            private set { closingdateprocedure = value; }
        }

        public ClosingDateProcedureSap(SAPbobsCOM.ClosingDateProcedure __closingdateprocedure)
        {
            closingdateprocedure = __closingdateprocedure;
        }
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
		 
		private UserFields userfields; 
        public UserFields UserFields
        {
            get
            {
                // Created on first access and then cached. The descriptor's lambda reads the field
                // when it is invoked, so it sees a COM object swapped in later by
                // SetOriginalSapObject.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(closingdateprocedure.UserFields, this);
                    disposables.Add(new DisposeDecriptor {BaseObject = userfields, GetOriginSAPValueMethod = () => { return closingdateprocedure.UserFields; }, NameProperty = "UserFields"});
                }
                return userfields;
            }
        }
        public int ClosingDateNum
        {
            get
            { return closingdateprocedure.ClosingDateNum; }
        }

        public string ClosingDateCode
        { get { return closingdateprocedure.ClosingDateCode; } }

        public BoClosingDateProcedureBaseDateEnum BaselineDate
        {
            // ConvertEnum maps the COM enum value to the wrapper's enum type of the same name.
            get { return Wrapper.Wrapper.ConvertEnum<BoClosingDateProcedureBaseDateEnum>(closingdateprocedure.BaselineDate); }
        }

        public BoClosingDateProcedureDueMonthEnum DueMonth
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoClosingDateProcedureDueMonthEnum>(closingdateprocedure.DueMonth); }
        }

        public int ExtraMonth
        { get { return closingdateprocedure.ExtraMonth; } }

        public int ExtraDay
        { get { return closingdateprocedure.ExtraDay; } }
		 
		private DataBrowser browser; 
        public DataBrowser Browser
        {
            get
            {
                // Same lazy wrap-and-register pattern as UserFields, keyed by the name "Browser".
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(closingdateprocedure.Browser, this);
                    disposables.Add(new DisposeDecriptor {BaseObject = browser, GetOriginSAPValueMethod = () => { return closingdateprocedure.Browser; }, NameProperty = "Browser"});
                }
                return browser;
            }
        }


        public Boolean GetByKey(int ClosingDateNum)
        {
            // Inside a transaction for Token, the lookup runs directly. Otherwise it runs once
            // through SingleExecutionWithoutTransaction with the same token.
            return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token) ? GetByKeyTransaction(ClosingDateNum) : CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(()=>GetByKeyTransaction(Token, ClosingDateNum),Token);
        }

        /// <summary>
        /// The token argument is not read here. This overload only gives the lambda in GetByKey its
        /// signature.
        /// </summary>
        private bool GetByKeyTransaction(string token, int ClosingDateNum)
        {
            var rslt = GetByKeyTransaction(ClosingDateNum);
            return rslt;
        }

        private Boolean GetByKeyTransaction(int ClosingDateNum)
        { 
            // The COM result is captured before Execute runs, and that value is the one returned.
            var rslt = closingdateprocedure.GetByKey(ClosingDateNum);
            Execute(OriginalSapObject, "GetByKey");
            return rslt;
        }

        public String GetAsXML()
        {
            var rslt = closingdateprocedure.GetAsXML();
            return rslt;
        }

        public void SaveXML(ref String FileName)
        {
            closingdateprocedure.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public void SaveToFile(String FileName)
        {
            closingdateprocedure.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            // After this runs the field is null, so any later property or method call dereferences
            // null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override Object GetOriginalSapObject()
        {
            var rslt = closingdateprocedure;
            return rslt;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast converts at runtime, so an object that is not a
            // ClosingDateProcedure throws at assignment.
            closingdateprocedure = (dynamic)newObject;
        }
    }
}
