/*
 * Wraps an SAPbobsCOM.Banks COM object behind the CylaLia.BaseLayer.DI.Banks interface. Scalar
 * properties pass straight through to the COM object, and the yes/no property is converted between
 * the two enum types. Browser and UserFields are wrapped on first access and recorded in the base
 * class's disposables list. Add, Update, Remove and GetByKey first ask TransactionManager whether
 * Token has an open transaction: if it does they call the COM method directly, otherwise they run
 * it through SingleExecutionWithoutTransaction with the same token. Every COM data call is
 * followed by Execute with the COM object and the method's name.
 */
using System;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Banks))]
    internal class BanksSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Banks
    {
        /// <summary>
        /// This one COM object backs every member. SetOriginalSapObject replaces it and DisposeImp
        /// sets it to null.
        /// </summary>
        private SAPbobsCOM.Banks banks;
        public SAPbobsCOM.Banks OriginalSapObject
        {
            get
            {
                return this.banks;
            }
            private set
            {
                this.banks = value;
            }
        }
        /// <summary>
        /// Token starts out null and the child wrappers are not built yet; both come later.
        /// </summary>
        public BanksSap(SAPbobsCOM.Banks __banks)
        {
            this.banks = __banks;
        }
        #region Props And Fileds
        string token;
        /// <summary>
        /// Add, Update, Remove and GetByKey pass this value to TransactionManager to choose between
        /// the direct call and the single-execution path.
        /// </summary>
        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }
        CylaLia.BaseLayer.DI.DataBrowser browser;
        public CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is built once and cached. The descriptor's delegate reads
                // this.banks.Browser again each time it runs, so it uses whatever object banks
                // holds at that moment, even after SetOriginalSapObject.
                if (this.browser == null)
                {
                    this.browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(this.banks.Browser, this);
                    this.disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = this.browser,
                        GetOriginSAPValueMethod = () => this.banks.Browser,
                        NameProperty = "Browser"
                    });
                }
                return this.browser;
            }
        }
        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Same lazy build and cache as Browser, with a delegate that reads
                // this.banks.UserFields again each time it runs.
                if (this.userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.banks.UserFields, this);
                    this.disposables.Add(new BaseCom.DisposeDecriptor
                    {
                        BaseObject = this.userfields,
                        GetOriginSAPValueMethod = () => this.banks.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return this.userfields;
            }
        }
        public string BankCode
        {
            get
            {
                return this.banks.BankCode;
            }
            set
            {
                this.banks.BankCode = value;
            }
        }
        public string BankName
        {
            get
            {
                return this.banks.BankName;
            }
            set
            {
                this.banks.BankName = value;
            }
        }
        /// <summary>
        /// This property and the next two have no setter, so the interface can only read these
        /// values.
        /// </summary>
        public string AccountforOutgoingChecks
        {
            get
            {
                return this.banks.AccountforOutgoingChecks;
            }
        }
        public string BranchforOutgoingChecks
        {
            get
            {
                return this.banks.BranchforOutgoingChecks;
            }
        }
        public int NextCheckNumber
        {
            get
            {
                return this.banks.NextCheckNumber;
            }
        }
        public string SwiftNo
        {
            get
            {
                return this.banks.SwiftNo;
            }
            set
            {
                this.banks.SwiftNo = value;
            }
        }
        public string IBAN
        {
            get
            {
                return this.banks.IBAN;
            }
            set
            {
                this.banks.IBAN = value;
            }
        }
        public string CountryCode
        {
            get
            {
                return this.banks.CountryCode;
            }
            set
            {
                this.banks.CountryCode = value;
            }
        }
        /// <summary>
        /// ConvertEnum maps the COM enum to the DI enum in the getter and the DI enum to the COM
        /// enum in the setter.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum PostOffice
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.banks.PostOffice);
            }
            set
            {
                this.banks.PostOffice = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public int AbsoluteEntry
        {
            get
            {
                return this.banks.AbsoluteEntry;
            }
        }
        public int DefaultBankAccountKey
        {
            get
            {
                return this.banks.DefaultBankAccountKey;
            }
            set
            {
                this.banks.DefaultBankAccountKey = value;
            }
        }

        #endregion
        #region Methods
        /// <summary>
        /// SaveToFile and SaveXML skip the transaction check that the data methods make. They call
        /// the COM method, then Execute.
        /// </summary>
        public void SaveToFile(string bstrFileName)
        {
            this.banks.SaveToFile(bstrFileName);
            Execute(this.OriginalSapObject, "SaveToFile");
        }
        public void SaveXML(ref string pbstrFileName)
        {
            // pbstrFileName is passed by reference, so any value the COM method writes back
            // reaches the caller.
            this.banks.SaveXML(ref pbstrFileName);
            Execute(this.OriginalSapObject, "SaveXML");
        }
        /// <summary>
        /// Only this data method returns the COM result with no Execute call after it.
        /// </summary>
        public string GetAsXML()
        {
            return this.banks.GetAsXML();
        }
        /// <summary>
        /// The two branches do the same work. When InTransaction(Token) is true, the lookup and
        /// Execute run directly. Otherwise they run inside the lambda handed to
        /// SingleExecutionWithoutTransaction, and its bool result is returned.
        /// </summary>
        public bool GetByKey(int lAbsEntry)
        {
            if (TransactionManager.InTransaction(Token))
            {
                bool result = this.banks.GetByKey(lAbsEntry);
                Execute(this.OriginalSapObject, "GetByKey");
                return result;
            }
            else
                return TransactionManager.SingleExecutionWithoutTransaction<bool>(() =>
                {
                    bool result = this.banks.GetByKey(lAbsEntry);
                    Execute(this.OriginalSapObject, "GetByKey");
                    return result;
                }, this.Token);
        }
        /// <summary>
        /// Both branches call AddInternal, so the direct path and the single-execution path run the
        /// same COM call and Execute.
        /// </summary>
        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
                return AddInternal();
            else
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() => AddInternal(), this.Token);
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
                return UpdateInternal();
            else
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() => UpdateInternal(), this.Token);
        }
        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
                return RemoveInternal();
            else
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction<int>(() => RemoveInternal(), this.Token);
        }
        #endregion
        /// <summary>
        /// The COM object is released, then set to null through the private setter. After this, any
        /// property or method that touches banks throws NullReferenceException. The cached browser
        /// and userfields fields are left as they are here.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.banks;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object of the wrong type fails only at run
            // time, when it is assigned.
            this.banks = (dynamic)newObject;
        }
        /// <summary>
        /// Execute runs after the COM call and before the integer result is returned. That result
        /// is not checked here, so a nonzero code goes back to the caller unchanged.
        /// </summary>
        private int AddInternal()
        {
            int returnValue = this.banks.Add();
            Execute(this.OriginalSapObject, "Add");
            return returnValue;
        }
        private int UpdateInternal()
        {
            int returnValue = this.banks.Update();
            Execute(this.OriginalSapObject, "Update");
            return returnValue;
        }
        private int RemoveInternal()
        {
            int returnValue = this.banks.Remove();
            Execute(this.OriginalSapObject, "Remove");
            return returnValue;
        }
    }
}
