/*
 * Wraps one SAP Business One COM sales opportunity source setup parameters object behind the
 * library's interface, forwarding each property and XML call to it. Loading from a file or XML
 * string and saving to a file are each followed by a base-class Execute call with the method name,
 * while string export and schema reads return directly.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof (SAPbobsCOM.SalesOpportunitySourceSetupParams))]
	internal class SalesOpportunitySourceSetupParamsSap : BaseCOMBridge, SalesOpportunitySourceSetupParams, IBaseSap
	{
		private SAPbobsCOM.SalesOpportunitySourceSetupParams salesopportunitysourcesetupparams;

		/// <summary>
		/// Held only in this wrapper; nothing here passes it to the COM object.
		/// </summary>
		private string token;

		public SAPbobsCOM.SalesOpportunitySourceSetupParams OriginalSapObject
		{
			get { return salesopportunitysourcesetupparams; }
			private set { salesopportunitysourcesetupparams = value; }
		}

		public SalesOpportunitySourceSetupParamsSap(SAPbobsCOM.SalesOpportunitySourceSetupParams __salesopportunitysourcesetupparams)
		{
			OriginalSapObject = __salesopportunitysourcesetupparams;
		}

		public string Token
		{
			get { return token; }
			set { token = value; }
		}

		public int SequenceNo
		{
			get { return OriginalSapObject.SequenceNo; }
			set { OriginalSapObject.SequenceNo = value; }
		}

		public string Description
		{
			// Read-only; no setter is exposed.
			get { return OriginalSapObject.Description; }
		}

		public void ToXMLFile(string bstrFileName)
		{
			OriginalSapObject.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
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

		public override void DisposeImp()
		{
			// The reference is cleared after release, so any later member call throws
			// NullReferenceException.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return OriginalSapObject;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so an object of another type
			// fails there.
			salesopportunitysourcesetupparams = (dynamic) newObject;
		}
	}
}
