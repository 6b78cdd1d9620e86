/*
 * Wraps a SAPbobsCOM bill of exchange transaction COM object behind the CylaLia
 * BillOfExchangeTransaction interface and forwards each property and call to the held object. Enum
 * properties are converted between the SAP enums and the wrapper's own enums on every get and set.
 * Child collections are wrapped lazily and recorded in the inherited disposables list. Add and
 * GetByKey check the TransactionManager with Token: inside an open transaction they call SAP
 * directly, otherwise they run as a single execution without one. DisposeImp releases the COM
 * object, after which the wrapper has nothing to forward to.
 */
using CylaLia.BaseLayer;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.Connection.Transactions;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this class to the SAPbobsCOM type it adapts, and Log applies
    /// PostSharp diagnostics logging to its members.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BillOfExchangeTransaction))]
    [Log]
    internal class BillOfExchangeTransactionSap : BaseCOMBridge, BillOfExchangeTransaction
    {
        /// <summary>
        /// This is the wrapped COM object. Every member reads it at call time, so replacing it
        /// through SetOriginalSapObject redirects all later calls.
        /// </summary>
        SAPbobsCOM.BillOfExchangeTransaction billofexchangetransaction;
        /// <summary>
        /// These cached child wrappers are each null until their property is first read.
        /// </summary>
        private BillOfExchangeTransaction_Lines lines;
        private BillOfExchangeTrans_Deposits deposits;
        private BillOfExchangeTrans_BankPages bankpages;
        private UserFields userfields;
        private DataBrowser browser;

        public SAPbobsCOM.BillOfExchangeTransaction OriginalSapObject
        {
            get
            {
                return billofexchangetransaction;
            }
            private set
            {
                billofexchangetransaction = value;
            }
        }

        public BillOfExchangeTransactionSap(SAPbobsCOM.BillOfExchangeTransaction __billofexchangetransaction)
        {
            billofexchangetransaction = __billofexchangetransaction;
        }

        /// <summary>
        /// Token identifies the context that Add and GetByKey pass to the TransactionManager.
        /// </summary>
        public string Token { get; set; }


        /// <summary>
        /// Both the getter and the setter convert, so callers only ever see the wrapper's
        /// BoBOTFromStatus and never SAPbobsCOM.BoBOTFromStatus.
        /// </summary>
        public BoBOTFromStatus StatusFrom
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoBOTFromStatus>(billofexchangetransaction.StatusFrom); }
            set { billofexchangetransaction.StatusFrom = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBOTFromStatus>(value); }
        }

        public BoBOTToStatus StatusTo
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoBOTToStatus>(billofexchangetransaction.StatusTo); }
            set { billofexchangetransaction.StatusTo = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBOTToStatus>(value); }
        }

        /// <summary>
        /// This property is read-only here, as are TransactionTime, TransactionNumber and
        /// BOETransactionkey.
        /// </summary>
        public DateTime TransactionDate
        {
            get { return billofexchangetransaction.TransactionDate; }
        }

        public DateTime TransactionTime
        {
            get { return billofexchangetransaction.TransactionTime; }
        }

        public BoYesNoEnum IsBoeReconciled
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(billofexchangetransaction.IsBoeReconciled); }
            set { billofexchangetransaction.IsBoeReconciled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public int TransactionNumber
        {
            get { return billofexchangetransaction.TransactionNumber; }
        }

        public DateTime PostingDate
        {
            get { return billofexchangetransaction.PostingDate; }
            set { billofexchangetransaction.PostingDate = value; }
        }

        public DateTime TaxDate
        {
            get { return billofexchangetransaction.TaxDate; }
            set { billofexchangetransaction.TaxDate = value; }
        }

        public BillOfExchangeTransaction_Lines Lines
        {
            get
            {
                // The null check means the wrapper and its dispose descriptor are created once;
                // later reads return the same cached instance.
                if (lines == null)
                {
                    lines = Wrapper.Wrapper.GetWrapper(billofexchangetransaction.Lines, this);
                    // The lambda rereads billofexchangetransaction.Lines when it is invoked. After
                    // the COM object is swapped it therefore yields the new object's lines, not
                    // the ones captured now.
                    disposables.Add(new DisposeDecriptor() { BaseObject = lines, GetOriginSAPValueMethod = () => billofexchangetransaction.Lines, NameProperty = "Lines" });
                }
                return this.lines;
            }
        }

        public BillOfExchangeTrans_Deposits Deposits
        {
            get
            {
                if (deposits == null)
                {
                    deposits = Wrapper.Wrapper.GetWrapper(billofexchangetransaction.Deposits, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = deposits, GetOriginSAPValueMethod = () => billofexchangetransaction.Deposits, NameProperty = "Deposits" });
                }
                return deposits;
            }
        }
        public BillOfExchangeTrans_BankPages BankPages
        {
            get
            {
                if (bankpages == null)
                {
                    bankpages = Wrapper.Wrapper.GetWrapper(billofexchangetransaction.BankPages, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = bankpages, GetOriginSAPValueMethod = () => billofexchangetransaction.BankPages, NameProperty = "BankPages" });
                }
                return bankpages;
            }
        }
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper(billofexchangetransaction.UserFields, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => billofexchangetransaction.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        public int BOETransactionkey
        {
            get { return billofexchangetransaction.BOETransactionkey; }
        }
        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper(billofexchangetransaction.Browser, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => billofexchangetransaction.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }


        /// <summary>
        /// FileName is passed by ref straight through, so any value SAP writes back reaches the
        /// caller.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            billofexchangetransaction.SaveXML(ref FileName);
            // After the SAP call, Execute is called with the held object and the operation name,
            // the same pattern as in Add, GetByKey and SaveToFile.
            Execute(OriginalSapObject, "SaveXML");
        }
        
        public int Add()
        {
            // With an open transaction for Token, the add runs as part of it. Without one, the
            // same body is handed to SingleExecutionWithoutTransaction, whose result is returned.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                int addptr = billofexchangetransaction.Add();
                Execute(OriginalSapObject, "Add");
                // Convert.ToInt32 on an int returns it unchanged, so the caller gets SAP's return
                // value as given.
                return Convert.ToInt32(addptr);
            }

            return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                int addptr = billofexchangetransaction.Add();
                Execute(OriginalSapObject, "Add");
                return Convert.ToInt32(addptr);
            }, Token);
        }

        public bool GetByKey(int InternalKey)
        {
            // GetByKey uses the same transaction split as Add, and the bool from SAP is returned
            // unchanged on both paths.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                bool getbykeyptr = billofexchangetransaction.GetByKey(InternalKey);
                Execute(this.OriginalSapObject, "GetByKey");
                return Convert.ToBoolean(getbykeyptr);
            }

            return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                bool getbykeyptr = billofexchangetransaction.GetByKey(InternalKey);
                Execute(this.OriginalSapObject, "GetByKey");
                return Convert.ToBoolean(getbykeyptr);
            }, Token);
        }
        public string GetAsXML()
        {
            string getasxmlptr = billofexchangetransaction.GetAsXML();
            // Convert.ToString on a string returns that string unchanged, so this is SAP's XML
            // exactly as produced.
            return Convert.ToString(getasxmlptr);
        }
        public void SaveToFile(string FileName)
        {
            billofexchangetransaction.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }
        /// <summary>
        /// Releases the COM object through Memory.ReleaseCOMObject and clears the reference. Any
        /// forwarding member used afterwards dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        /// <summary>
        /// The dynamic cast converts at run time, so a newObject that is not a
        /// SAPbobsCOM.BillOfExchangeTransaction fails here rather than at compile time. Child
        /// wrappers already cached stay in place, while their descriptors' lambdas read from the
        /// new object.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            billofexchangetransaction = (dynamic)newObject;
        }
    }
}
