/*
 * Wraps an SAP Business One DI API approval-stages collection behind the
 * BaseLayer.DI.ApprovalStages interface, forwarding each call to the held COM object. Item and Add
 * wrap the returned child through Wrapper.GetWrapper with this object as its parent. They also
 * record a DisposeDecriptor holding the call that produced the child, then report the method name
 * to Execute. DisposeImp releases the COM reference.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalStages))]
    internal class ApprovalStagesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ApprovalStages
    {
        private SAPbobsCOM.ApprovalStages approvalstages;

        public SAPbobsCOM.ApprovalStages OriginalSapObject { get => approvalstages; private set => approvalstages = value; }
        public ApprovalStagesSap(SAPbobsCOM.ApprovalStages __approvalstages)
        {
            approvalstages = __approvalstages;
        }
        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }

        public int Count => approvalstages.Count;

        public BaseLayer.DI.ApprovalStage Item(Object vtIndex)
        {
            // The local function captures vtIndex, so the descriptor can repeat this exact lookup
            // later; here it runs once to build the wrapper.
            object getItem() => approvalstages.Item(vtIndex);
            dynamic wrapper = Wrapper.Wrapper.GetWrapper(getItem(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = getItem, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wrapper;

        }

        public BaseLayer.DI.ApprovalStage Add()
        {
            // The descriptor stores this delegate, and invoking it calls Add on the COM collection
            // again.
            object addStage() => approvalstages.Add();
            dynamic wrapper = Wrapper.Wrapper.GetWrapper(addStage(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = addStage, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return wrapper;

        }

        public void ToXMLFile(string bstrFileName)
        {
            approvalstages.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return approvalstages.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return approvalstages.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            // Nulling after release stops OriginalSapObject and GetOriginalSapObject from
            // returning the released reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.approvalstages;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of another type
            // fails here rather than at compile time.
            this.approvalstages = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
