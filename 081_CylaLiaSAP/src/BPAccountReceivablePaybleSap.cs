/*
 * Adapts an SAPbobsCOM BPAccountReceivablePayble object to the CylaLia DI interface of the same
 * name, keeping it in one field that every member reads through. Properties forward to the COM
 * object, and AccountType is converted between the two enum types in each direction.
 * SetCurrentLine and Add call the COM object first, then pass it and the method's name to the base
 * class's Execute. After DisposeImp clears the field, members that read through it dereference
 * null.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BPAccountReceivablePayble))]
    internal class BPAccountReceivablePaybleSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BPAccountReceivablePayble
    {
        private SAPbobsCOM.BPAccountReceivablePayble bpaccountreceivablepayble;
        public SAPbobsCOM.BPAccountReceivablePayble OriginalSapObject
        {
            get
            {
                return bpaccountreceivablepayble;
            }
            private set
            {
                bpaccountreceivablepayble = value;
            }


        }
        public BPAccountReceivablePaybleSap(SAPbobsCOM.BPAccountReceivablePayble __bpaccountreceivablepayble)
        {

            bpaccountreceivablepayble = __bpaccountreceivablepayble;
        }


        public string Token { get; set; }

        public int Count { get { return bpaccountreceivablepayble.Count; } }

        public string AccountCode { get { return bpaccountreceivablepayble.AccountCode; } set { bpaccountreceivablepayble.AccountCode = (value); } }

        public CylaLia.BaseLayer.DI.BoBpAccountTypes AccountType { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoBpAccountTypes>(bpaccountreceivablepayble.AccountType); } set { bpaccountreceivablepayble.AccountType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBpAccountTypes>(value); } }

        public string BPCode { get { return bpaccountreceivablepayble.BPCode; } }

        public void SetCurrentLine(int LineNum)
        {

            bpaccountreceivablepayble.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }

        public void Add()
        {

            bpaccountreceivablepayble.Add();
            Execute(OriginalSapObject, nameof(Add));
        }
        public override void DisposeImp()
        {

            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once the field is cleared, GetOriginalSapObject returns null rather than the
            // released COM reference.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {

            return bpaccountreceivablepayble;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // Assigning through dynamic moves the type check to run time, so an object that is not
            // a SAPbobsCOM.BPAccountReceivablePayble throws here instead of failing to compile.
            bpaccountreceivablepayble = (dynamic)newObject;
        }
    }
}
