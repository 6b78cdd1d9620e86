/*
 * Wraps a SAPbobsCOM.BPPaymentDates COM object behind the BPPaymentDates interface, forwarding
 * each property read or write directly to it. Add, Delete and SetCurrentLine first call the COM
 * method and then pass the wrapped object and the method name to the inherited Execute. The
 * UserFields wrapper is built on first use, cached and registered in the inherited disposables
 * list. DisposeImp releases the COM object and sets the field to null, so no member may be used
 * afterwards.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BPPaymentDates))]
    internal class BPPaymentDatesSap : BaseCOMBridge, BPPaymentDates
    {
        private SAPbobsCOM.BPPaymentDates bppaymentdates;
        private string token;
        /// <summary>
        /// Null until UserFields is first read, and reused on every later read.
        /// </summary>
        private UserFields userfields;
        public SAPbobsCOM.BPPaymentDates OriginalSapObject
        {
            get => this.bppaymentdates;

            private set => this.bppaymentdates = value;
        }

        public BPPaymentDatesSap(SAPbobsCOM.BPPaymentDates __bppaymentdates)
        {
            this.bppaymentdates = __bppaymentdates;
        }

        public string Token
        {
            get => this.token;

            set => this.token = value;
        }

        public string PaymentDate
        {
            get => this.bppaymentdates.PaymentDate;

            set => this.bppaymentdates.PaymentDate = value;
        }

        public UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(bppaymentdates.UserFields, this);
                    // The registration stores a delegate that re-reads UserFields from whatever
                    // object bppaymentdates holds at call time, not a fixed reference.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => bppaymentdates.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public int Count
        {
            get
            {
                return this.bppaymentdates.Count;
            }
        }

        public string BPCode
        {
            get
            {
                return this.bppaymentdates.BPCode;
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            this.bppaymentdates.SetCurrentLine(LineNum);
            // Execute runs only after the COM call returns, so an exception from SetCurrentLine
            // skips it.
            this.Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            this.bppaymentdates.Add();
            this.Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            this.bppaymentdates.Delete();
            this.Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Setting the field to null means any later property access throws
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.bppaymentdates;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a BPPaymentDates.
            this.bppaymentdates = (SAPbobsCOM.BPPaymentDates)newObject;
        }
    }
}
