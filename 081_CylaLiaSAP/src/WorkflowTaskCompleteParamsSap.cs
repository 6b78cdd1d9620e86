/*
 * Wraps an SAP Business One DI API WorkflowTaskCompleteParams COM object behind the BaseLayer.DI
 * interface. TaskID, Note, TriggerParams and the XML methods forward to the held COM object, while
 * Token is kept on the wrapper. ToXMLFile, FromXMLFile and FromXMLString also pass the object and
 * the method name to the inherited Execute after the COM call. DisposeImp releases the COM object
 * and clears the reference, so members that forward to it can't be used afterwards.
 */
using System;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(WorkflowTaskCompleteParams))]
    class WorkflowTaskCompleteParamsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.WorkflowTaskCompleteParams, IDisposable, BaseLayer.IBaseSap
    {
        // Remembered com object
        private SAPbobsCOM.WorkflowTaskCompleteParams workflowtaskcompleteparams;
        public SAPbobsCOM.WorkflowTaskCompleteParams OriginalSapObject
        {
            get
            {
                return workflowtaskcompleteparams;
            }
            private set
            {
                workflowtaskcompleteparams = value;
            }
        }

        // Constructor
        public WorkflowTaskCompleteParamsSap(SAPbobsCOM.WorkflowTaskCompleteParams __workflowtaskcompleteparams)
        {
            this.OriginalSapObject = __workflowtaskcompleteparams;
        }

        private string tld;
        /// <summary>
        /// Stored only on the wrapper, so it is not part of the COM object's XML output.
        /// </summary>
        public string Token
        {
            get
            {
                return this.tld;
            }
            set
            {
                this.tld = value;
            }
        }
        public int TaskID
        {
            get
            {
                return OriginalSapObject.TaskID;
            }
            set
            {
                OriginalSapObject.TaskID = value;
            }
        }
        public string Note
        {
            get
            {
                return OriginalSapObject.Note;
            }
            set
            {
                OriginalSapObject.Note = value;
            }
        }
        public string TriggerParams
        {
            get
            {
                return OriginalSapObject.TriggerParams;
            }
            set
            {
                OriginalSapObject.TriggerParams = value;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            // Reached only if the COM call returns without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike the file and FromXML methods, this and GetXMLSchema make no Execute call.
            return OriginalSapObject.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return OriginalSapObject.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            OriginalSapObject.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            OriginalSapObject.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        /// <summary>
        /// After this, forwarding members dereference null and throw NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        /// <summary>
        /// Writes the field directly, bypassing the private setter; the dynamic cast means an
        /// object of the wrong type fails only at run time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            workflowtaskcompleteparams = (dynamic)newObject;
        }
    }
}
