/*
 * Exposes an SAP Business One AlertManagementDocuments COM collection through the CylaLia DI
 * interface by forwarding each call to the wrapped object. Item and Add wrap the returned element
 * with Wrapper.GetWrapper, record it in the inherited disposables list together with a delegate
 * that repeats the same SAP call, and then pass the method name to Execute. DisposeImp releases
 * the COM object and clears the field.
 */
using System;


using SAPbobsCOM;

using CylaLia.BaseLayer.DI;

using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AlertManagementDocuments))]
    class AlertManagementDocumentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AlertManagementDocuments
    {
		/// <summary>
		/// Set by the constructor, replaced by SetOriginalSapObject and nulled by DisposeImp, so
		/// every forwarding member reads whichever object it currently holds.
		/// </summary>
		private SAPbobsCOM.AlertManagementDocuments alertmanagementdocuments;
		private string token;

		public SAPbobsCOM.AlertManagementDocuments OriginalSapObject {
			get { return alertmanagementdocuments; }
			private set { alertmanagementdocuments = value; }
		}

		public AlertManagementDocumentsSap(SAPbobsCOM.AlertManagementDocuments __alertmanagementdocuments)
		{
			alertmanagementdocuments = __alertmanagementdocuments;
		}

		public string Token { get => token; set => token = value; }
		public int Count => alertmanagementdocuments.Count;

        public CylaLia.BaseLayer.DI.AlertManagementDocument Item(object vtIndex)
			{
			object __output = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagementDocument>(alertmanagementdocuments.Item(vtIndex),this);
			// The delegate captures vtIndex, so re-running it fetches the same SAP element again.
			disposables.Add(new DisposeDecriptor { BaseObject = __output, GetOriginSAPValueMethod = () => alertmanagementdocuments.Item(vtIndex), NameMethod = "Item" });
			Execute(OriginalSapObject, "Item");
				return (CylaLia.BaseLayer.DI.AlertManagementDocument)__output;
			}
            public CylaLia.BaseLayer.DI.AlertManagementDocument Add()
			{
			object __output = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagementDocument>(alertmanagementdocuments.Add(),this);
			disposables.Add(new DisposeDecriptor { BaseObject = __output, GetOriginSAPValueMethod = () => alertmanagementdocuments.Add(), NameMethod = "Add" });
			Execute(OriginalSapObject, "Add");
				return (CylaLia.BaseLayer.DI.AlertManagementDocument)__output;
			}
		public void ToXMLFile(string bstrFileName)
		{
			alertmanagementdocuments.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			string __output = alertmanagementdocuments.ToXMLString();
				return (string)__output;
		}
		public string GetXMLSchema()
		{
			string __output = alertmanagementdocuments.GetXMLSchema();
				return (string)__output;
		}
		
		/// <summary>
		/// After this the field is null, so Count, Item and the XML methods would throw
		/// NullReferenceException; call no members after disposal.
		/// </summary>
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
			
		}

		public override object GetOriginalSapObject() {
			return alertmanagementdocuments;
		}

		public override void SetOriginalSapObject(object newObject) {
			alertmanagementdocuments = (SAPbobsCOM.AlertManagementDocuments) newObject;
		}

		/// <summary>
		/// Enumeration always throws; loop with Count and Item instead.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
    }
}
