/*
 * Wraps a COM credit-card payment terms object behind the CreditCardPayments interface, forwarding
 * scalar properties straight to the native object and converting the due-date enum between the two
 * enum types. Child objects (Browser, UserFields) are wrapped on first access and recorded in the
 * shared disposables list, each with a delegate that reads the child again from whichever native
 * object the field holds at that moment. GetByKey, Add, Update and Remove run the native call
 * inline when TransactionManager reports a transaction for Token, and otherwise inside
 * SingleExecutionWithoutTransaction keyed by the same Token. After each native save, load or write
 * call, Execute is passed the native object and the operation name.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this class to the SAPbobsCOM type it forwards to; Log is the
    /// PostSharp diagnostics aspect.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.CreditCardPayments))]
    [Log(AttributeReplace = true)]
    class CreditCardPaymentsSap : BaseCOMBridge, CreditCardPayments
    {
        /// <summary>
        /// The native COM object that every property and operation forwards to;
        /// SetOriginalSapObject replaces it and DisposeImp releases it and sets it to null.
        /// </summary>
        private SAPbobsCOM.CreditCardPayments creditcardpayments;
        public SAPbobsCOM.CreditCardPayments OriginalSapObject
        {
            get
            {
                return creditcardpayments;
            }
            private set
            {

                creditcardpayments = value;
            }
        }

        /// <summary>
        /// The constructor does not check the argument for null, and Token stays null until a
        /// caller assigns it.
        /// </summary>
        public CreditCardPaymentsSap(SAPbobsCOM.CreditCardPayments __creditcardpayments)
        {

            creditcardpayments = __creditcardpayments;


        }
        string ksh;
        /// <summary>
        /// Token is the key passed to TransactionManager, so it decides which transaction context
        /// the data operations below join or run under.
        /// </summary>
        public string Token
        {
            get
            {
                return ksh;
            }
            set
            {
                ksh = value;
            }
        }
        DataBrowser browser;
        /// <summary>
        /// Created once on first read; later reads return the cached wrapper without asking the
        /// native object again. The registered delegate reads through the field rather than a
        /// captured object, so after SetOriginalSapObject it yields the new object's Browser.
        /// </summary>
        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(creditcardpayments.Browser, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () =>
                        {
                            return creditcardpayments.Browser;
                        },
                        NameProperty = "Browser"
                    });
                }
                return browser;
            }
        }
        UserFields userfields;
        /// <summary>
        /// Same lazy pattern as Browser: one wrapper and one disposables entry per instance, with
        /// the delegate reading the current native object's UserFields.
        /// </summary>
        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(creditcardpayments.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () =>
                        {
                            return creditcardpayments.UserFields;
                        },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }
        public string DueDateCode
        {
            get{return creditcardpayments.DueDateCode;}
            set{creditcardpayments.DueDateCode = value;}
        }
        public string DueDateName
        {
            get{return creditcardpayments.DueDateName;}
            set{creditcardpayments.DueDateName = value;}
        }
        /// <summary>
        /// ConvertEnum maps in both directions, from the SAPbobsCOM enum to the interface enum on
        /// get and back again on set.
        /// </summary>
        public DueDateTypesEnum DueDatesType
        {
            get{return Wrapper.Wrapper.ConvertEnum<DueDateTypesEnum>(creditcardpayments.DueDatesType);}
            set {creditcardpayments.DueDatesType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DueDateTypesEnum>(value);}
        }
        public int PaymentAfterDays
        {
            get{return creditcardpayments.PaymentAfterDays;}
            set{creditcardpayments.PaymentAfterDays = value;}
        }
        public int PaymentAfterMonths
        {
            get { return creditcardpayments.PaymentAfterMonths; }
            set { creditcardpayments.PaymentAfterMonths = value; }
        }
        /// <summary>
        /// The four numbered groups of FromDay, ToDay, PaymentDay and NoOfMonths pass through
        /// unchanged, so any range checking happens only in the native object.
        /// </summary>
        public int FromDay1
        {
            get{return creditcardpayments.FromDay1;}
            set{creditcardpayments.FromDay1 = value;}
        }
        public int ToDay1
        {
            get{return creditcardpayments.ToDay1;}
            set{creditcardpayments.ToDay1 = value;}
        }
        public int PaymentDay1
        {
            get{return creditcardpayments.PaymentDay1;}
            set{creditcardpayments.PaymentDay1 = value;}
        }
        public int NoOfMonths1
        {
            get { return creditcardpayments.NoOfMonths1; }
            set {creditcardpayments.NoOfMonths1= value; }
        }
        public int FromDay2
        {
            get{return creditcardpayments.FromDay2;}
            set{creditcardpayments.FromDay2 = value;}
        }
        public int ToDay2
        {
            get{return creditcardpayments.ToDay2;}
            set{creditcardpayments.ToDay2 = value;}
        }
        public int PaymentDay2
        {
            get{return creditcardpayments.PaymentDay2;}
            set{creditcardpayments.PaymentDay2 = value;}
        }
        public int NoOfMonths2
        {
            get { return creditcardpayments.NoOfMonths2; }
            set { creditcardpayments.NoOfMonths2 = value; }
        }
        public int FromDay3
        {
            get{return creditcardpayments.FromDay3;}
            set{creditcardpayments.FromDay3 = value;}
        }
        public int ToDay3
        {
            get{return creditcardpayments.ToDay3;}
            set{creditcardpayments.ToDay3 = value;}
        }
        public int PaymentDay3
        {
            get{return creditcardpayments.PaymentDay3;}
            set{creditcardpayments.PaymentDay3 = value;}
        }
        public int NoOfMonths3
        {
            get { return creditcardpayments.NoOfMonths3; }
            set { creditcardpayments.NoOfMonths3 = value; }
        }
        public int FromDay4
        {
            get{return creditcardpayments.FromDay4;}
            set{creditcardpayments.FromDay4 = value;}
        }
        public int ToDay4
        {
            get{return creditcardpayments.ToDay4;}
            set{creditcardpayments.ToDay4 = value;}
        }
        public int PaymentDay4
        {
            get{return creditcardpayments.PaymentDay4;}
            set{creditcardpayments.PaymentDay4 = value;}
        }
        public int NoOfMonths4
        {
            get { return creditcardpayments.NoOfMonths4; }
            set { creditcardpayments.NoOfMonths4 = value; }
        }
        /// <summary>
        /// The native call runs first; if it throws, Execute is never reached for this operation.
        /// </summary>
        public void SaveToFile(String bstrFileName)
        {

            creditcardpayments.SaveToFile(bstrFileName);
            Execute(OriginalSapObject, "SaveToFile");
        }
        /// <summary>
        /// The ref argument goes straight to the COM call, so any value the native method writes
        /// back reaches the caller.
        /// </summary>
        public void SaveXML(ref System.String pbstrFileName)
        {

            creditcardpayments.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
        }
        /// <summary>
        /// Unlike the save methods, this read calls neither Execute nor TransactionManager.
        /// </summary>
        public System.String GetAsXML()
        {
            var p = creditcardpayments.GetAsXML();
            return p;
        }
        /// <summary>
        /// Both branches do the same work: the native lookup, then Execute, returning the native
        /// bool. They differ only in whether an open transaction for Token is joined or the call is
        /// wrapped by SingleExecutionWithoutTransaction.
        /// </summary>
        public bool GetByKey(string bstrCode)
        {
            if (TransactionManager.InTransaction(Token))
            {
                bool result = creditcardpayments.GetByKey(bstrCode);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => {
                bool result = creditcardpayments.GetByKey(bstrCode);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }, Token);
        }

        /// <summary>
        /// The int from the native Add is returned unchanged after Execute runs, so callers
        /// interpret it as the native return code.
        /// </summary>
        public int Add()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = creditcardpayments.Add();
                Execute(OriginalSapObject, "Add");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => {
                int result = creditcardpayments.Add();
                Execute(OriginalSapObject, "Add");
                return result;
            }, Token);
        }

        /// <summary>
        /// Same transaction branching as Add, with the native Update result passed through.
        /// </summary>
        public int Update()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = creditcardpayments.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => {
                int result = creditcardpayments.Update();
                Execute(OriginalSapObject, "Update");
                return result;
            }, Token);
        }

        /// <summary>
        /// Same transaction branching as Add, with the native Remove result passed through.
        /// </summary>
        public int Remove()
        {
            if (TransactionManager.InTransaction(Token))
            {
                int result = creditcardpayments.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }
            return TransactionManager.SingleExecutionWithoutTransaction(() => {
                int result = creditcardpayments.Remove();
                Execute(OriginalSapObject, "Remove");
                return result;
            }, Token);
        }

        /// <summary>
        /// The COM reference is released first and the field is then cleared through the private
        /// setter, so the wrapper holds no native object once this returns.
        /// </summary>
        public override void DisposeImp()
        {

            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return creditcardpayments;
        }
        /// <summary>
        /// The dynamic cast defers the type check to run time, so an object that is not a
        /// SAPbobsCOM.CreditCardPayments fails at this assignment instead of at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            creditcardpayments = (dynamic)newObject;
        }




    }
}
