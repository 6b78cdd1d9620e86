/*
 * Wraps a SAPbobsCOM GLAccounts COM collection behind the GLAccounts interface by forwarding each
 * call to the held COM object. Item and Add results are wrapped with this object as their parent.
 * Each is also recorded in the inherited disposables list, together with a delegate that repeats
 * the COM call to reach its original SAP value. DisposeImp releases the COM object and nulls the
 * reference, so later member calls have nothing to forward to.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.GLAccounts))]
    class GLAccountsSap : BaseCOMBridge, GLAccounts
    {
        SAPbobsCOM.GLAccounts glaccounts;
        public SAPbobsCOM.GLAccounts OriginalSapObject { get => glaccounts; private set => glaccounts = value; }
        public GLAccountsSap(SAPbobsCOM.GLAccounts __glaccounts)
        {
            glaccounts = __glaccounts;
        }
        private string token;
        public string Token
        {
            get => token;

            set => token = value;
        }

        public int Count => glaccounts.Count;

        public GLAccount Item(object vtIndex)
        {
            // The index is held in a local so that the recorded delegate repeats the lookup with
            // the same value.
            object p = vtIndex;
            dynamic item = Wrapper.Wrapper.GetWrapper(glaccounts.Item(p), this);

            this.disposables.Add(new DisposeDecriptor { BaseObject = item, GetOriginSAPValueMethod = () => { return glaccounts.Item(p); }, NameMethod = "Item" });
            // Execute receives the raw COM object and member name after Item, Add and ToXMLFile,
            // but not after ToXMLString or GetXMLSchema.
            this.Execute(this.OriginalSapObject, "Item");
            return item;
        }

        public GLAccount Add()
        {

            dynamic p = Wrapper.Wrapper.GetWrapper(glaccounts.Add(), this);

            this.disposables.Add(new DisposeDecriptor { BaseObject = p, GetOriginSAPValueMethod = () => { return glaccounts.Add(); }, NameMethod = "Add" });
            this.Execute(this.OriginalSapObject, "Add");
            return p;
        }

        public void ToXMLFile(string bstrFileName)
        {
            glaccounts.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return glaccounts.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return glaccounts.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return glaccounts;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of another type
            // fails there.
            this.glaccounts = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
