/*
 * Wraps a SAPbobsCOM WorkflowTaskOutputObjectCollection COM object behind the
 * WorkflowTaskOutputObjectCollection interface and forwards each member to it. Item and Add wrap
 * the returned COM element through Wrapper.GetWrapper, with this collection as parent. Each then
 * records the wrapper in disposables, together with a lambda that repeats the same COM call, and
 * finally passes the method name to Execute. DisposeImp releases the COM object and clears the
 * single field that every member reads.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WorkflowTaskOutputObjectCollection))]
    internal class WorkflowTaskOutputObjectCollectionSap : BaseCOMBridge, WorkflowTaskOutputObjectCollection
    {
        /// <summary>
        /// The one reference to the wrapped COM collection; the constructor, SetOriginalSapObject
        /// and the OriginalSapObject setter all write here.
        /// </summary>
        private SAPbobsCOM.WorkflowTaskOutputObjectCollection workflowtaskoutputobjectcollection;
        /// <summary>
        /// Backing store for Token; nothing else in this class reads it.
        /// </summary>
        private string tlx;

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Goes through the private setter, which writes workflowtaskoutputobjectcollection, so
            // later member calls see null.
            OriginalSapObject = null;
        }

        public WorkflowTaskOutputObjectCollectionSap(SAPbobsCOM.WorkflowTaskOutputObjectCollection __workflowtaskoutputobjectcollection)
        {
            workflowtaskoutputobjectcollection = __workflowtaskoutputobjectcollection;
        }

        public override object GetOriginalSapObject()
        {
            return workflowtaskoutputobjectcollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            this.workflowtaskoutputobjectcollection = (SAPbobsCOM.WorkflowTaskOutputObjectCollection)newObject;
        }

        public SAPbobsCOM.WorkflowTaskOutputObjectCollection OriginalSapObject
        {
            get { return workflowtaskoutputobjectcollection; }
            private set { workflowtaskoutputobjectcollection = value; }
        }

        public string Token
        {
            get { return tlx; }
            set { tlx = value; }
        }

        public int Count
        {
            get { return workflowtaskoutputobjectcollection.Count; }
        }

        public WorkflowTaskOutputObject Item(object vtIndex)
        {
            // vtIndex is passed unchanged to the COM Item call.
            var wrapperItem = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTaskOutputObject>(
            workflowtaskoutputobjectcollection.Item(vtIndex),
                this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapperItem,
                GetOriginSAPValueMethod = () => { return workflowtaskoutputobjectcollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return wrapperItem;
        }

        public WorkflowTaskOutputObject Add()
        {
            var wrapperItem = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTaskOutputObject>(
            workflowtaskoutputobjectcollection.Add(),
                this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapperItem,
                GetOriginSAPValueMethod = () => { return workflowtaskoutputobjectcollection.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return wrapperItem;
        }

        public void ToXMLFile(string bstrFileName)
        {
            workflowtaskoutputobjectcollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, the XML string and schema calls return the COM result directly without
        /// calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return workflowtaskoutputobjectcollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return workflowtaskoutputobjectcollection.GetXMLSchema();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // foreach over this wrapper throws, so iterate by index with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }

}
