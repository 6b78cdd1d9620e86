/*
 * Wraps an SAPbobsCOM.BranchParams COM object behind the BaseLayer.DI.BranchParams interface and
 * forwards Code, Name and the XML calls to it. After the file and string XML calls, it calls the
 * inherited Execute with the wrapped object and method name. Disposal releases the COM object and
 * clears the field.
 */
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.BranchParams))]
    internal class BranchParamsSap : BaseCOMBridge, BaseLayer.DI.BranchParams
    {
        private SAPbobsCOM.BranchParams branchparams;
        public SAPbobsCOM.BranchParams OriginalSapObject { get => this.branchparams; private set { this.branchparams = value; } }
        public BranchParamsSap(SAPbobsCOM.BranchParams __branchparams)
        {
            this.branchparams = __branchparams;
        }

        #region Token

        /// <summary>
        /// Held only in this wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        public string Token { get => this.token; set { this.token = value; } }

        #endregion Token

        public int Code { get => this.branchparams.Code; set { this.branchparams.Code = value; } }

        public string Name { get => this.branchparams.Name;}

        public void ToXMLFile(string bstrFileName)
        {
            this.branchparams.ToXMLFile(bstrFileName);
            // Execute is reached only if the SAP call above returns without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() => this.branchparams.ToXMLString();
    
        public string GetXMLSchema() => this.branchparams.GetXMLSchema();
      
        public void FromXMLFile(string bstrFileName)
        {
            this.branchparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.branchparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // After this, every forwarding member reads a null field and throws
            // NullReferenceException.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.branchparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of the wrong type fails
            // here rather than at compile time.
            this.branchparams = (dynamic)newObject;
        }
    }
}
