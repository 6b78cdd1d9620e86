/*
 * Wraps an SAPbobsCOM ResourceEmployee COM object behind the library's ResourceEmployee interface,
 * forwarding Code, Employee and the XML import and export calls to it. The three members that
 * write or load XML follow the COM call with the base class's Execute, passing the wrapped object
 * and the member's name, while the rest only forward. Every member reads the one wrapped
 * reference, which SetOriginalSapObject can swap and DisposeImp clears.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourceEmployee))]
    internal class ResourceEmployeeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ResourceEmployee
    {
        private SAPbobsCOM.ResourceEmployee resourceemployee;
        public SAPbobsCOM.ResourceEmployee OriginalSapObject
        {
            get { return resourceemployee; }
            private set { resourceemployee = value; }
        }
        public ResourceEmployeeSap(SAPbobsCOM.ResourceEmployee __resourceemployee)
        {
            resourceemployee = __resourceemployee;
        }
        /// <summary>
        /// Only stored and returned here; no other member of this class reads it.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string Code
        {
            get { return this.resourceemployee.Code; }
        }

        public int Employee
        {
            get
            {
                return this.resourceemployee.Employee;
            }
            set
            {
                this.resourceemployee.Employee = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.resourceemployee.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from ToXMLFile skips
            // it.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.resourceemployee.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.resourceemployee.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.resourceemployee.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.resourceemployee.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // After this, any member that reaches the wrapped object throws
            // NullReferenceException.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.resourceemployee;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, while null passes and
            // leaves the wrapper empty.
            this.resourceemployee = (SAPbobsCOM.ResourceEmployee)newObject;
        }
    }
}
