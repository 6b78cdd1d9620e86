/*
 * Wraps an SAPbobsCOM.DefaultCreditCards COM object behind the DefaultCreditCards interface by
 * forwarding property reads, writes and method calls to it. Each forwarded method calls the COM
 * object first, then passes that object and the method name to the inherited Execute. UserFields
 * is wrapped once on first access and added to the inherited disposables list. DisposeImp releases
 * the COM object, and Get/SetOriginalSapObject expose and replace it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DefaultCreditCards))]
    internal class DefaultCreditCardsSap : BaseCOMBridge, DefaultCreditCards
    {
        private SAPbobsCOM.DefaultCreditCards defaultcreditcards;
        /// <summary>
        /// The setter writes the same backing field that every other member reads, so nulling it
        /// here affects the whole wrapper.
        /// </summary>
        public new SAPbobsCOM.DefaultCreditCards OriginalSapObject
        {
            get { return this.defaultcreditcards; }
            private set { this.defaultcreditcards = value; }
        }
        public DefaultCreditCardsSap(SAPbobsCOM.DefaultCreditCards __defaultcreditcards)
        {
            this.defaultcreditcards = __defaultcreditcards;
        }
        #region IDatabaseManagement Members
        private string token;
        private UserFields userfields;
        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }
        public int Count
        {
            get { return this.defaultcreditcards.Count; }
        }
        public UserFields UserFields
        {
            get
            {
                if (this.userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper(this.defaultcreditcards.UserFields, this);
                    // The descriptor holds the cached wrapper, a lambda that reads the current COM
                    // UserFields, and the property name.
                    this.disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = this.userfields,
                        GetOriginSAPValueMethod = () => this.defaultcreditcards.UserFields,
                        NameProperty = nameof(this.UserFields)
                    });
                }
                return this.userfields;
            }
        }
        public string Code
        {
            get { return this.defaultcreditcards.Code; }
        }
        public int CreditCardCode
        {
            get { return this.defaultcreditcards.CreditCardCode; }
            set { this.defaultcreditcards.CreditCardCode = value; }
        }
        public string CreditAccountCode
        {
            get { return this.defaultcreditcards.CreditAccountCode; }
            set { this.defaultcreditcards.CreditAccountCode = value; }
        }
        public void Add()
        {
            this.defaultcreditcards.Add();
            // Execute runs only after the COM Add returns, and it receives the same object that
            // Add was called on.
            this.Execute(this.OriginalSapObject, nameof(this.Add));
        }
        public void SetCurrentLine(int LineNum)
        {
            this.defaultcreditcards.SetCurrentLine(LineNum);
            this.Execute(this.OriginalSapObject, nameof(this.SetCurrentLine));
        }
        public override void DisposeImp()
        {
            // Once this runs, any member that dereferences defaultcreditcards throws a
            // NullReferenceException.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        #endregion


        public override object GetOriginalSapObject()
        {
            return this.defaultcreditcards;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object of the wrong type throws
            // here, not at compile time.
            this.defaultcreditcards = (dynamic)newObject;
        }
    }
}
