/*
 * Wraps a COM workflow task note collection and forwards each member to it. Item and Add wrap each
 * returned note through Wrapper.GetWrapper, with this collection as parent. They also record a
 * descriptor that can repeat the same COM call, then run Execute under the method's name.
 * DisposeImp releases the COM object and clears the shared field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WorkflowTaskNoteCollection))]
    class WorkflowTaskNoteCollectionSap : BaseCOMBridge, WorkflowTaskNoteCollection
    {
        private SAPbobsCOM.WorkflowTaskNoteCollection workflowtasknotecollection;
        /// <summary>
        /// Hides the base member with new, yet reads and writes the same field as
        /// GetOriginalSapObject and SetOriginalSapObject, so all three stay in step.
        /// </summary>
        new public SAPbobsCOM.WorkflowTaskNoteCollection OriginalSapObject
        {
            get { return workflowtasknotecollection; }
            private set { workflowtasknotecollection = value; }
        }

        public WorkflowTaskNoteCollectionSap(SAPbobsCOM.WorkflowTaskNoteCollection __workflowtasknotecollection)
        {
            this.workflowtasknotecollection = __workflowtasknotecollection;
        }

        private string m_Token;

        public string Token
        {
            get { return m_Token; }
            set { m_Token = value; }
        }

        public int Count
        {
            get { return workflowtasknotecollection.Count; }
        }

        public WorkflowTaskNote Item(object vtIndex)
        {
            dynamic __result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTaskNote>(workflowtasknotecollection.Item(vtIndex), this);
            // The descriptor keeps the wrapper plus a delegate that repeats Item with the captured
            // vtIndex, tagged "Item".
            disposables.Add(new DisposeDecriptor() { BaseObject = __result, GetOriginSAPValueMethod = () => workflowtasknotecollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return __result;
        }

        public WorkflowTaskNote Add()
        {
            dynamic __result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTaskNote>(workflowtasknotecollection.Add(), this);
            // As in Item, the stored delegate invokes Add on the collection again whenever it is
            // called.
            disposables.Add(new DisposeDecriptor() { BaseObject = __result, GetOriginSAPValueMethod = () => workflowtasknotecollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return __result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            workflowtasknotecollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this method and GetXMLSchema do not call Execute.
        /// </summary>
        public string ToXMLString()
        {

            return (workflowtasknotecollection.ToXMLString());

        }

        public string GetXMLSchema()
        {

            return (workflowtasknotecollection.GetXMLSchema());

        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After release the field is null, so later members such as Count throw
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.workflowtasknotecollection;

        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type only at runtime, when the value is assigned.
            this.workflowtasknotecollection = (dynamic)newObject;
        }




        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so foreach fails; Count with Item gives indexed access.
            throw new System.NotSupportedException();
        }
    }
}
