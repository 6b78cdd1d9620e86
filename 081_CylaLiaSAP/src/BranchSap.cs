/*
 * Adapts an SAPbobsCOM Branch to the CylaLia.BaseLayer.DI.Branch interface by forwarding each
 * property and XML call to one held COM object. That object is the shared state: the constructor
 * sets it, SetOriginalSapObject replaces it, and DisposeImp releases and clears it. The XML file
 * and XML string import calls also hand the object and the method name to the inherited Execute
 * after the COM call returns.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{

    [Wraps(WrapperType = (typeof(SAPbobsCOM.Branch)))]
    internal class BranchSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Branch
    {
        /// <summary>
        /// Every forwarding member goes through this field, so it must stay non-null until
        /// DisposeImp runs.
        /// </summary>
        private SAPbobsCOM.Branch branch;
        /// <summary>
        /// Token lives only here and is never passed to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.Branch OriginalSapObject
        {
            get => this.branch;
            private set => this.branch = value;
        }

        public BranchSap(SAPbobsCOM.Branch __branch)
          => this.branch = __branch;
        public string Token
        {
            get => token;
            set => token = value;
        }
        
        /// <summary>
        /// Code has no setter; only Name and Description are writable.
        /// </summary>
        public int Code => this.branch.Code;

        public string Name
        {
            get => this.branch.Name;
            set => this.branch.Name = value;
        }

        public string Description
        {
            get => this.branch.Description;
            set => this.branch.Description = value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.branch.ToXMLFile(bstrFileName);
            // Execute is reached only if the COM call did not throw.
            this.Execute((object)this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() => this.branch.ToXMLString();

        public string GetXMLSchema() => this.branch.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
            this.branch.FromXMLFile(bstrFileName);
            this.Execute((object)this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.branch.FromXMLString(bstrXML);
            this.Execute((object)this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject((object)this.OriginalSapObject);
            // Clearing the reference after release makes any later forwarding call throw
            // NullReferenceException.
            this.OriginalSapObject = (SAPbobsCOM.Branch)null;
        }

        public override object GetOriginalSapObject() => (object)this.branch;

        /// <summary>
        /// A non-Branch argument throws InvalidCastException; null is accepted.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => this.branch = (SAPbobsCOM.Branch)newObject;
    }
}
