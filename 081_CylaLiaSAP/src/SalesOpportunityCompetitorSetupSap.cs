/*
 * Wraps an SAP Business One DI API competitor-setup COM object behind the CylaLia base-layer
 * interface by forwarding each property and XML method to the held object. Most properties pass
 * straight through, while ThreatLevel is translated between the two enum types in both directions.
 * The XML file calls and FromXMLString are followed by Execute with the method name; ToXMLString
 * and GetXMLSchema return directly. The held object is shared state that DisposeImp releases and
 * SetOriginalSapObject replaces.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunityCompetitorSetup))]
	class SalesOpportunityCompetitorSetupSap: BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetup
	{
	
		/// <summary>
		/// Only stored and returned through Token; nothing else in this class reads it.
		/// </summary>
		private string _token;
		private SAPbobsCOM.SalesOpportunityCompetitorSetup salesopportunitycompetitorsetup;
	
	public SAPbobsCOM.SalesOpportunityCompetitorSetup OriginalSapObject
		{
			get { return salesopportunitycompetitorsetup; }
			private set { salesopportunitycompetitorsetup = value; }
		}
		public SalesOpportunityCompetitorSetupSap(SAPbobsCOM.SalesOpportunityCompetitorSetup __salesopportunitycompetitorsetup)
		{
			salesopportunitycompetitorsetup = __salesopportunitycompetitorsetup;
		}
		public string Token
		{
			get { return _token; }
			set { _token = value; }
		}
		public int SequenceNo
		{
			get { return salesopportunitycompetitorsetup.SequenceNo; }
		}
		public string Name
		{
			get { return salesopportunitycompetitorsetup.Name; }
			set { salesopportunitycompetitorsetup.Name = value; }
		}
		public CylaLia.BaseLayer.DI.ThreatLevelEnum ThreatLevel
		{
			// Reads map the SAP enum to the base-layer enum; the setter maps the other way before
			// assigning.
			get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ThreatLevelEnum>(salesopportunitycompetitorsetup.ThreatLevel); }
			set { salesopportunitycompetitorsetup.ThreatLevel = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ThreatLevelEnum>(value); }
		}
		public string Details
		{
			get { return salesopportunitycompetitorsetup.Details; }
			set { salesopportunitycompetitorsetup.Details = value; }
		}
		public void ToXMLFile(string bstrFileName)
		{
			salesopportunitycompetitorsetup.ToXMLFile(bstrFileName);
			// Runs after the SAP call, passing the held object and the method name.
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			return salesopportunitycompetitorsetup.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return salesopportunitycompetitorsetup.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
		{
			salesopportunitycompetitorsetup.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			salesopportunitycompetitorsetup.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}			
		public override void DisposeImp()
        {
		    // Every member dereferences the field, so none may be used after this sets it to null.
		    CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
		    OriginalSapObject = null;
        }
		public override object GetOriginalSapObject()
		{
			return salesopportunitycompetitorsetup;
        }
		public override void SetOriginalSapObject(object newObject)
		{
			// The conversion is checked at runtime, so an object that is not the SAP
			// competitor-setup type fails here rather than at compile time.
			salesopportunitycompetitorsetup = (dynamic)newObject;
		}
	}
}
