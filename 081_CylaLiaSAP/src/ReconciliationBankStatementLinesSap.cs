/*
 * Wraps an SAPbobsCOM collection of reconciliation bank statement lines behind the
 * ReconciliationBankStatementLines interface and forwards each call to the held COM object. Item
 * and Add wrap the returned line so that it is tied to this bridge. They record the wrapper in
 * disposables with a delegate that fetches the COM value again, then call Execute with the method
 * name. DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ReconciliationBankStatementLines))]
    class ReconciliationBankStatementLinesSap : BaseCOMBridge, ReconciliationBankStatementLines
    {
        private SAPbobsCOM.ReconciliationBankStatementLines reconciliationbankstatementlines;
        public SAPbobsCOM.ReconciliationBankStatementLines OriginalSapObject
        {
            get { return reconciliationbankstatementlines; }
            private set { reconciliationbankstatementlines = value; }
        }
        public ReconciliationBankStatementLinesSap(SAPbobsCOM.ReconciliationBankStatementLines __reconciliationbankstatementlines)
        {
            reconciliationbankstatementlines = __reconciliationbankstatementlines;
        }
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int Count
        {
            get { return reconciliationbankstatementlines.Count; }
        }
        public ReconciliationBankStatementLine Item(object vtIndex)
        {
            dynamic v = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReconciliationBankStatementLine>(reconciliationbankstatementlines.Item(vtIndex), this);
            // The delegate reads the field when it runs, so after SetOriginalSapObject it calls
            // Item with the same index on the replacement object.
            disposables.Add(new DisposeDecriptor() { BaseObject = v, GetOriginSAPValueMethod = delegate { return reconciliationbankstatementlines.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return v;
        }
        public ReconciliationBankStatementLine Add()
        {
            dynamic v = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReconciliationBankStatementLine>(reconciliationbankstatementlines.Add(), this);
            // Running this delegate calls Add on the collection once more, unlike the one in Item,
            // which only reads an existing line.
            disposables.Add(new DisposeDecriptor() { BaseObject = v, GetOriginSAPValueMethod = delegate { return reconciliationbankstatementlines.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");return v;
        }
        public void ToXMLFile(string bstrFileName)
        {
            reconciliationbankstatementlines.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// ToXMLString and GetXMLSchema return the COM result directly and, unlike ToXMLFile, do
        /// not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            string result;
            result = reconciliationbankstatementlines.ToXMLString();
            return result;
        }
        public string GetXMLSchema()
        {
            string result;
            result = reconciliationbankstatementlines.GetXMLSchema();
            return result;
        }
        public override void DisposeImp()
        {
            // After this, Count, Item and the other forwarding members dereference a null field
            // and throw.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object result;
            result = reconciliationbankstatementlines;
            return result;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at run time, so an object of another type fails at
            // run time.
            reconciliationbankstatementlines = (dynamic)newObject;
        }

        /// <summary>
        /// A foreach over this collection throws, so callers walk it with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
