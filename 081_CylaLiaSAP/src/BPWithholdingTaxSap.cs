/*
 * Wraps an SAP business-partner withholding tax COM object behind the BaseLayer interface,
 * forwarding each property and call to that object. The user fields wrapper is built on first
 * access and registered in the disposables list with a callback that re-reads the wrapped object's
 * UserFields. SetCurrentLine and Add call the COM object first and then pass it to Execute with
 * the method name. DisposeImp releases the COM object and clears the reference, while
 * Get/SetOriginalSapObject let the base class read or replace it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.BPWithholdingTax))]
    internal class BPWithholdingTaxSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BPWithholdingTax
    {
        private SAPbobsCOM.BPWithholdingTax bpwithholdingtax;
        private string _Token;
        private CylaLia.BaseLayer.DI.UserFields userfields;
        public SAPbobsCOM.BPWithholdingTax OriginalSapObject
        {
            get { return bpwithholdingtax; }
            private set { bpwithholdingtax = value; }
        }

        public BPWithholdingTaxSap(SAPbobsCOM.BPWithholdingTax __bpwithholdingtax)
        {
            this.bpwithholdingtax = __bpwithholdingtax;
        }

        public string Token
        {
            get { return _Token; }
            set { _Token = value; }
        }

        public string WTCode
        {
            get { return this.bpwithholdingtax.WTCode; }
            set { this.bpwithholdingtax.WTCode = value; }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Caching means the wrapper and its dispose registration are created only once per
                // instance.
                if (userfields == null)
                {
                    userfields =
                        Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.bpwithholdingtax.UserFields, this)
                        ;
                    // The callback reads bpwithholdingtax when it runs, so it sees whatever object
                    // SetOriginalSapObject last stored.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => this.bpwithholdingtax.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        public int Count
        {
            get { return bpwithholdingtax.Count; }
        }

        public string BPCode
        {
            get { return this.bpwithholdingtax.BPCode; }
        }

        public void SetCurrentLine(int LineNum)
        {
            this.bpwithholdingtax.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            this.bpwithholdingtax.Add();
            Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, any member that dereferences bpwithholdingtax throws
            // NullReferenceException.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.bpwithholdingtax;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type; the cached userfields
            // wrapper is left as it was.
            bpwithholdingtax = (SAPbobsCOM.BPWithholdingTax) newObject;
        }
    }
}
