/*
 * Forwards XML export and import to the wrapped blanketagreement object; the file and FromXML
 * calls then pass OriginalSapObject and their method name to Execute.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using System;

namespace CylaLia.SAP
{
	internal partial class BlanketAgreementSap : BaseCOMBridge, BaseLayer.DI.BlanketAgreement
	{
		public void ToXMLFile(string bstrFileName)
		{
			blanketagreement.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, nameof(ToXMLFile));
		}
		public string ToXMLString()
		{
			// Unlike the file and FromXML calls, no Execute call follows.
			return blanketagreement.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return blanketagreement.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
		{
			blanketagreement.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, nameof(FromXMLFile));
		}
		public void FromXMLString(string bstrXML)
		{
			blanketagreement.FromXMLString(bstrXML);
			Execute(OriginalSapObject, nameof(FromXMLString));
		}

		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Cleared after release so the field no longer refers to the released COM object.
			OriginalSapObject = null;
		}

	}
}
