/*
 * Wraps an SAP Business One ApprovalTemplateDocuments COM collection behind the
 * ApprovalTemplateDocuments interface and forwards each call to the held COM object. Item and Add
 * wrap each returned child and add it to the inherited disposables list. They then report the call
 * by name through Execute. Disposal releases the COM object and sets the field to null, so any
 * later call that reads it would dereference null.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplateDocuments))]
    partial class ApprovalTemplateDocumentsSap : BaseCOMBridge, ApprovalTemplateDocuments
    {
        /// <summary>
        /// Shares one field with GetOriginalSapObject and SetOriginalSapObject, so all three always
        /// see the same reference.
        /// </summary>
        public SAPbobsCOM.ApprovalTemplateDocuments OriginalSapObject
        {
            get
            {
                return approvaltemplatedocuments;
            }
            private set
            {
                approvaltemplatedocuments = value;
            }
        }


        private SAPbobsCOM.ApprovalTemplateDocuments approvaltemplatedocuments;
		public ApprovalTemplateDocumentsSap(SAPbobsCOM.ApprovalTemplateDocuments __approvaltemplatedocuments)
		{
			approvaltemplatedocuments= __approvaltemplatedocuments;
		}
		private string token;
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
		public int Count
		{
			get
			{
				return approvaltemplatedocuments.Count;
			}
		}
		public ApprovalTemplateDocument Item(object vtIndex)
		{
			dynamic vr= Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateDocument>(approvaltemplatedocuments.Item(vtIndex), this);
			// The descriptor keeps a lambda that calls Item again with the same vtIndex, so the
			// SAP value can be fetched again later.
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject= vr,
				GetOriginSAPValueMethod = () => approvaltemplatedocuments.Item(vtIndex),
				NameMethod="Item"
			});
			// Execute runs only after the child has been wrapped and registered, and it receives
			// the raw COM object.
			this.Execute(OriginalSapObject, "Item");
			return vr;
		}
		public ApprovalTemplateDocument Add()
		{
			dynamic vr= Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateDocument>(approvaltemplatedocuments.Add(), this);
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject= vr,
				GetOriginSAPValueMethod = () => approvaltemplatedocuments.Add(),
				NameMethod="Add"
			});
			this.Execute(OriginalSapObject, "Add");
			return vr;
		}
		public void ToXMLFile(string bstrFileName)
		{
			approvaltemplatedocuments.ToXMLFile(bstrFileName);
			this.Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			return approvaltemplatedocuments.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return approvaltemplatedocuments.GetXMLSchema();
		}
		public override void DisposeImp()
		{
			// The COM reference is released before the field is cleared, because clearing it first
			// would leave nothing to release.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = default(SAPbobsCOM.ApprovalTemplateDocuments);
		}
		public override object GetOriginalSapObject()
		{
			return approvaltemplatedocuments;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException when newObject is not an
			// ApprovalTemplateDocuments object.
			approvaltemplatedocuments = (SAPbobsCOM.ApprovalTemplateDocuments)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
