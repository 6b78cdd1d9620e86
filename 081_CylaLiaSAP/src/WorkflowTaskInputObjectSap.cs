/*
 * Wraps a SAPbobsCOM workflow task input object behind the CylaLia.BaseLayer.DI interface,
 * forwarding each read-only property and XML method to the single held COM reference. The XML
 * loaders and the file writer also pass the COM object and their method name to the base Execute
 * after the COM call returns. DisposeImp releases the COM reference and clears it, so members
 * called afterwards dereference null.
 */
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WorkflowTaskInputObject))]
    internal class WorkflowTaskInputObjectSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WorkflowTaskInputObject
    {
        /// <summary>
        /// Single backing store shared by OriginalSapObject and the base-class get and set
        /// overrides; every forwarding member reads it directly.
        /// </summary>
        private SAPbobsCOM.WorkflowTaskInputObject workflowtaskinputobject;

        public SAPbobsCOM.WorkflowTaskInputObject OriginalSapObject
        {
            get
            {
                return this.workflowtaskinputobject;
            }
            private set
            {
                this.workflowtaskinputobject = value;
            }
        }

        public WorkflowTaskInputObjectSap(SAPbobsCOM.WorkflowTaskInputObject __workflowtaskinputobject)
        {
            this.workflowtaskinputobject = __workflowtaskinputobject;
        }

        /// <summary>
        /// Plain stored value that is not forwarded to the COM object; nothing in this class reads
        /// or sets it.
        /// </summary>
        public string Token
        {
            get;
            set;
        }

        public int TaskID
        {
            get
            {
                return this.workflowtaskinputobject.TaskID;
            }
        }

        public int LineId
        {
            get
            {
                return this.workflowtaskinputobject.LineId;
            }
        }

        public string Type
        {
            get
            {
                return this.workflowtaskinputobject.Type;
            }
        }

        public string Key
        {
            get
            {
                return this.workflowtaskinputobject.Key;
            }
        }

        public string SubType
        {
            get
            {
                return this.workflowtaskinputobject.SubType;
            }
        }

        public string Detail
        {
            get
            {
                return this.workflowtaskinputobject.Detail;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.workflowtaskinputobject.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns without throwing, so a COM exception skips it.
            Execute(this.OriginalSapObject, nameof(ToXMLFile));
        }

        /// <summary>
        /// Unlike the loaders and the file writer, the string getters return the COM result without
        /// calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return this.workflowtaskinputobject.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.workflowtaskinputobject.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.workflowtaskinputobject.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            this.workflowtaskinputobject.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, nameof(FromXMLString));
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            // After this, any member access throws NullReferenceException instead of reaching the
            // released object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.workflowtaskinputobject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not a
            // SAPbobsCOM.WorkflowTaskInputObject throws a binder exception here.
            this.workflowtaskinputobject = (dynamic)newObject;
        }
    }
}
