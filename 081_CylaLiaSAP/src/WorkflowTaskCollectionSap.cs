/*
 * Adapts an SAPbobsCOM WorkflowTaskCollection COM object to the WorkflowTaskCollection interface
 * by forwarding each call to the object held in one field. Item and Add pass the returned COM task
 * to Wrapper.GetWrapper, record a descriptor in the inherited disposables list, then call Execute
 * with the method name. DisposeImp releases the COM object and clears the field, so members that
 * use it must not be called after disposal.
 */
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WorkflowTaskCollection))]


    class WorkflowTaskCollectionSap : BaseCOMBridge, WorkflowTaskCollection
    {
        private SAPbobsCOM.WorkflowTaskCollection workflowtaskcollection = default(SAPbobsCOM.WorkflowTaskCollection);

        public SAPbobsCOM.WorkflowTaskCollection OriginalSapObject
        {
            get { return workflowtaskcollection; }
            private set { workflowtaskcollection = value; }
        }


        /// <summary>
        /// The argument is stored without a null check, so a null here only surfaces later, when
        /// Count, Item or Add dereference the field.
        /// </summary>
        public WorkflowTaskCollectionSap(SAPbobsCOM.WorkflowTaskCollection __workflowtaskcollection)
        {
            workflowtaskcollection = __workflowtaskcollection;
        }


        #region Field Declarations
        /// <summary>
        /// Token is only stored and returned here and is never passed to the COM object.
        /// </summary>
        private string token = default(string);
        #endregion Field Declarations

        #region Properties
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        #endregion Properties

        #region Methods.
        public int Count
        {
            get
            {
                return workflowtaskcollection.Count;
            }
        }

        public CylaLia.BaseLayer.DI.WorkflowTask Item(object vtIndex)
        {
            var __Item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTask>(workflowtaskcollection.Item(vtIndex), this);
            // The lambda calls Item again with the same index instead of capturing the result, so
            // each call to it asks the COM collection anew.
            var desc = new DisposeDecriptor { BaseObject = __Item, GetOriginSAPValueMethod = () => workflowtaskcollection.Item(vtIndex), NameMethod = "Item" };
            disposables.Add(desc);
            Execute(OriginalSapObject, "Item");
            return (CylaLia.BaseLayer.DI.WorkflowTask)__Item;
        }

        public CylaLia.BaseLayer.DI.WorkflowTask Add()
        {
            var __Add = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTask>(workflowtaskcollection.Add(), this);
            // The lambda calls Add again, so each call to it appends another task to the
            // collection rather than returning the first one.
            var desc = new DisposeDecriptor { BaseObject = __Add, GetOriginSAPValueMethod = () => workflowtaskcollection.Add(), NameMethod = "Add" };
            disposables.Add(desc);
            Execute(OriginalSapObject, "Add");
            return (CylaLia.BaseLayer.DI.WorkflowTask)__Add;
        }

        public void ToXMLFile(string bstrFileName)
        {
            workflowtaskcollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the other forwarding methods, ToXMLString and GetXMLSchema do not call
            // Execute.
            var __ToXMLString = workflowtaskcollection.ToXMLString();
            return __ToXMLString;
        }

        public string GetXMLSchema()
        {
            var __GetXMLSchema = workflowtaskcollection.GetXMLSchema();
            return __GetXMLSchema;
        }
        #endregion Methods.

        #region IDisposable Overrides
        /// <summary>
        ///   Really Dispose Object.
        /// </summary>
        public override void DisposeImp()
        {

            // The COM object is released before the field is cleared, so the wrapper keeps no
            // reference to a released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #region IBaseSap 
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object of another type fails here, not
            // at compile time.
            OriginalSapObject = (dynamic)newObject;
        }
        #endregion
        #endregion 

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers have to loop with Count and Item, because enumeration throws.
            throw new System.NotSupportedException();
        }
    }
}
