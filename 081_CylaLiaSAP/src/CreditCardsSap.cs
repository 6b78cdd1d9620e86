/*
 * Wraps a COM credit-card object behind the CreditCards interface, passing each property read and
 * write straight to the wrapped object. The Browser and UserFields child objects are wrapped the
 * first time they are read and registered in the base class's disposables list. GetByKey, Add and
 * Update check TransactionManager with Token: inside a transaction they call the COM object
 * directly, otherwise they run through SingleExecutionWithoutTransaction. After each COM call
 * except GetAsXML, Execute receives the object and the method name.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using CylaLia.BaseLayer.Connection.Transactions;
    using CylaLia.BaseLayer.DI;
    using CylaLia.BaseLayer;
    using System;

    using System.Runtime.CompilerServices;

    [Wraps(WrapperType = typeof(SAPbobsCOM.CreditCards))]
    class CreditCardsSap : BaseCOMBridge, CreditCards
    {
        /// <summary>
        /// Backed by the same field that GetOriginalSapObject returns; the private setter lets
        /// DisposeImp clear it.
        /// </summary>
        public SAPbobsCOM.CreditCards OriginalSapObject { get => creditcards; private set => creditcards = value; }
        SAPbobsCOM.CreditCards creditcards;
        /// <summary>
        /// Token is passed to every TransactionManager call and decides whether GetByKey, Add and
        /// Update join an open transaction.
        /// </summary>
        string token;
        DataBrowser browser;
        UserFields userfields;
        public CreditCardsSap(SAPbobsCOM.CreditCards __creditcards)
        {
            creditcards = __creditcards;
        }
        public string Token { get => token; set => token = value; }

        public DataBrowser Browser
        {
            get
            {
                // The null check builds the wrapper on first access only, so later reads return
                // the same instance.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(creditcards.Browser, this);
                    // The lambda reads creditcards when it is called, not when it is created, so
                    // after SetOriginalSapObject it returns the new object's Browser.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => { return creditcards.Browser; },
                        NameProperty = nameof(Browser)
                    });
                }

                return browser;
            }
        }

        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(creditcards.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return creditcards.UserFields; },
                        NameProperty = nameof(UserFields)
                    });
                }

                return userfields;
            }
        }

        /// <summary>
        /// There is no setter, so this wrapper can only read the code.
        /// </summary>
        public int CreditCardCode => creditcards.CreditCardCode;

        public string CreditCardName
        {
            get => creditcards.CreditCardName; set => creditcards.CreditCardName = value;
        }
        public string GLAccount
        {
            get => creditcards.GLAccount; set => creditcards.GLAccount = value;
        }
        public string Telephone
        {
            get => creditcards.Telephone;
            set => creditcards.Telephone = value;
        }
        public string CompanyID
        {
            get => creditcards.CompanyID;
            set => creditcards.CompanyID = value;
        }
        public string CountryCode
        {
            get => creditcards.CountryCode;
            set => creditcards.CountryCode = value;
        }

        public void SaveToFile(string bstrFileName)
        {
            creditcards.SaveToFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from SaveToFile skips
            // it.
            Execute(OriginalSapObject, nameof(SaveToFile));

        }

        public void SaveXML(ref string pbstrFileName)
        {
            creditcards.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, nameof(SaveXML));
        }

        public string GetAsXML()
        {

            // Unlike the other calls, this one does not go through Execute.
            return creditcards.GetAsXML();
        }
        public bool GetByKey(int lCardCode)
        {
            // In a transaction the call runs inline; otherwise the same body is wrapped below so
            // the manager handles it as a single execution.
            if (TransactionManager.InTransaction(Token))
            {
                var res = creditcards.GetByKey(lCardCode);
                Execute(OriginalSapObject, nameof(GetByKey));

                return res;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                var res = creditcards.GetByKey(lCardCode);
                Execute(OriginalSapObject, nameof(GetByKey));

                return res;
            }, Token);
        }

        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                return AddInternal();
            }
            return TransactionManager.SingleExecutionWithoutTransaction(AddInternal, Token);
        }
        /// <summary>
        /// Add and its transaction wrapper both use this method, so Execute follows the COM Add on
        /// either path and the COM integer result is returned unchanged.
        /// </summary>
        private int AddInternal()
        {
            var res = creditcards.Add();
            Execute(OriginalSapObject, nameof(Add));
            return res;
        }

        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                return UpdateInternal();
            }
            return TransactionManager.SingleExecutionWithoutTransaction(UpdateInternal, Token);
        }
        private int UpdateInternal()
        {
            var res = creditcards.Update();
            Execute(OriginalSapObject, nameof(Update));
            return res;
        }

        public override void DisposeImp()
        {
            // After this the field is null, so any forwarding member that is called later
            // dereferences null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject() { return creditcards; }
        /// <summary>
        /// The dynamic cast converts at runtime, so an object that is not a CreditCards fails here
        /// and not at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { creditcards = (dynamic)newObject; }

    }
}
