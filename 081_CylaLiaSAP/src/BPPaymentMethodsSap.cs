/*
 * Wraps a SAP business-partner payment-methods COM object behind the BaseLayer DI interface,
 * forwarding properties and line operations to it. Each line operation calls the COM method first,
 * then passes the object and the method's name to the inherited Execute. The UserFields wrapper is
 * built once on first read and registered in the inherited disposables list. DisposeImp releases
 * the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BPPaymentMethods))]
    class BPPaymentMethodsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BPPaymentMethods
    {
         
        public SAPbobsCOM.BPPaymentMethods OriginalSapObject { get { return bppaymentmethods; } private set { bppaymentmethods = value; } }
        SAPbobsCOM.BPPaymentMethods bppaymentmethods;

        public BPPaymentMethodsSap(SAPbobsCOM.BPPaymentMethods __bppaymentmethods)
        {
            bppaymentmethods = __bppaymentmethods;
        }
        
        /// <summary>
        /// Token is stored only in this wrapper and never reaches the COM object.
        /// </summary>
        public string Token { get; set; }
        public string PaymentMethodCode { get { return bppaymentmethods.PaymentMethodCode; } set { bppaymentmethods.PaymentMethodCode = value; } }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Caching means repeated reads return one wrapper and add one dispose descriptor.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper(bppaymentmethods.UserFields, this);
                    // The descriptor's callback re-reads UserFields from whichever COM object the
                    // field currently holds.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return bppaymentmethods.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        CylaLia.BaseLayer.DI.UserFields userfields;
        public int Count { get { return bppaymentmethods.Count; }}
        public int RowNumber { get { return bppaymentmethods.RowNumber; }}
        public string BPCode { get { return bppaymentmethods.BPCode;}}
        public void SetCurrentLine(int LineNum)
        {
            bppaymentmethods.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        public void Add()
        {
            bppaymentmethods.Add();
            Execute(OriginalSapObject, "Add");  
        }
        public void Delete()
        {
            bppaymentmethods.Delete();
            Execute(OriginalSapObject, "Delete");  
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, any forwarding member dereferences null and throws
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return bppaymentmethods;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at runtime, so an object of another type throws here.
            bppaymentmethods = (dynamic)newObject;
        }
    }
}
