/*
 * Adapts a SAP Business One DI WorkflowTask COM object to the CylaLia.BaseLayer.DI.WorkflowTask
 * interface. Scalar properties read straight through to the wrapped object. The three collection
 * properties build a wrapper on first read and cache it. Each new wrapper is also registered in
 * the inherited disposables list, together with a lambda that re-reads the collection from
 * whatever object the field holds at that moment. The XML load and file-write methods forward to
 * SAP and then call the base class's Execute with the method name. DisposeImp releases the COM
 * object.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Log]
    [Wraps(WrapperType = typeof(SAPbobsCOM.WorkflowTask))]
    class WorkflowTaskSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WorkflowTask
    {
        /// <summary>
        /// The wrapped COM object that every property and method reads from. DisposeImp sets it to
        /// null, so members that use it must be called before disposal.
        /// </summary>
        private SAPbobsCOM.WorkflowTask workflowtask;
        /// <summary>
        /// Kept only in this wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        /// <summary>
        /// Cached collection wrappers, each null until its property is first read.
        /// </summary>
        private CylaLia.BaseLayer.DI.WorkflowTaskInputObjectCollection workflowtaskinputobjectcollection;
        private CylaLia.BaseLayer.DI.WorkflowTaskNoteCollection workflowtasknotecollection;
        private CylaLia.BaseLayer.DI.WorkflowTaskOutputObjectCollection workflowtaskoutputobjectcollection;

        public SAPbobsCOM.WorkflowTask OriginalSapObject
        {
            get { return workflowtask; }
            // Private, so only code in this class, such as DisposeImp, can replace the wrapped
            // object this way.
            private set
            {
                workflowtask = value;
            }
        }

        /// <summary>
        /// Stores the object without a null check, and creates no collection wrappers until they
        /// are read.
        /// </summary>
        public WorkflowTaskSap(SAPbobsCOM.WorkflowTask __workflowtask)
        {
            workflowtask = __workflowtask;
        }

        #region Property members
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
        /// <summary>
        /// Has no setter and no cache, so each read goes to the COM object.
        /// </summary>
        public int InstanceID
        {
            get { return workflowtask.InstanceID; }

        }
        public int TaskID
        {
            get { return workflowtask.TaskID; }

        }
        public string TemplateID
        {
            get { return workflowtask.TemplateID; }

        }
        public string TemplateName
        {
            get { return workflowtask.TemplateName; }

        }
        public string Description
        {
            get { return workflowtask.Description; }

        }
        public string Operation
        {
            get { return workflowtask.Operation; }

        }
        public string Type
        {
            get { return workflowtask.Type; }

        }
        public string Owner
        {
            get { return workflowtask.Owner; }

        }
        public int Priority
        {
            get { return workflowtask.Priority; }

        }
        public string Status
        {
            get { return workflowtask.Status; }

        }
        public string Name
        {
            get { return workflowtask.Name; }

        }
        public CylaLia.BaseLayer.DI.WorkflowTaskInputObjectCollection WorkflowTaskInputObjectCollection
        {
            get
            {
                // On the first read, the wrapper is built with this object as its parent and a
                // descriptor is registered. Later reads return the cached wrapper. The lambda
                // reads workflowtask at call time, so after SetOriginalSapObject it sees the new
                // object.
                if (null == workflowtaskinputobjectcollection)
                {
                    workflowtaskinputobjectcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTaskInputObjectCollection>(workflowtask.WorkflowTaskInputObjectCollection, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = workflowtaskinputobjectcollection, GetOriginSAPValueMethod = () => workflowtask.WorkflowTaskInputObjectCollection, NameProperty = "WorkflowTaskInputObjectCollection" });
                }
                return workflowtaskinputobjectcollection;
            }
        }
        public CylaLia.BaseLayer.DI.WorkflowTaskNoteCollection WorkflowTaskNoteCollection
        {
            get
            {
                // Same lazy build-and-register pattern as the input collection, registered under
                // its own property name.
                if (null == workflowtasknotecollection)
                {
                    workflowtasknotecollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTaskNoteCollection>(workflowtask.WorkflowTaskNoteCollection, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = workflowtasknotecollection, GetOriginSAPValueMethod = () => workflowtask.WorkflowTaskNoteCollection, NameProperty = "WorkflowTaskNoteCollection" });
                }
                return workflowtasknotecollection;
            }
        }
        public CylaLia.BaseLayer.DI.WorkflowTaskOutputObjectCollection WorkflowTaskOutputObjectCollection
        {
            get
            {
                // Same lazy pattern, applied to the output collection.
                if (null == workflowtaskoutputobjectcollection)
                {
                    workflowtaskoutputobjectcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WorkflowTaskOutputObjectCollection>(workflowtask.WorkflowTaskOutputObjectCollection, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = workflowtaskoutputobjectcollection, GetOriginSAPValueMethod = () => workflowtask.WorkflowTaskOutputObjectCollection, NameProperty = "WorkflowTaskOutputObjectCollection" });
                }
                return workflowtaskoutputobjectcollection;
            }
        }
        #endregion Property members

        #region Method members
        public void ToXMLFile(string bstrFileName)
        {
            // SAP writes the file first, and Execute runs only if that call returns without
            // throwing.
            workflowtask.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Neither this nor GetXMLSchema calls Execute, unlike the load and file-write methods.
            return workflowtask.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return workflowtask.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            // This loads state into the same COM object; any collection wrappers already cached
            // are kept as they are.
            workflowtask.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            workflowtask.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion Method members

        public override void DisposeImp()
        {
            // Releases the COM reference first, then clears the field through the private setter.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return workflowtask;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // With dynamic, the conversion to SAPbobsCOM.WorkflowTask is checked at run time, so
            // an object of another type throws here. Cached collection wrappers are not reset.
            workflowtask = (dynamic)newObject;
        }
    }
}
