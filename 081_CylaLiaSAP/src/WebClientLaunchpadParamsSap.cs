/*
 * Wraps an SAP Business One DI API launchpad-parameters COM object and forwards its Guid property
 * and XML import and export calls to it. The XML file and string methods first call the COM
 * object, then hand the object and method name to the base class's Execute. Disposal releases the
 * COM object, and the get and set methods let other code swap the wrapped instance.
 */
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof(WebClientLaunchpadParams))]
	class WebClientLaunchpadParamsSap : BaseCOMBridge, BaseLayer.DI.WebClientLaunchpadParams, IDisposable, BaseLayer.IBaseSap
	{
		private WebClientLaunchpadParams webclientlaunchpadparams;
		public SAPbobsCOM.WebClientLaunchpadParams OriginalSapObject
		{
			get => webclientlaunchpadparams;
			private set => webclientlaunchpadparams = value;
		}
		private string svr;

		/// <summary>
		/// Kept only in this wrapper and never passed to the COM object.
		/// </summary>
		public string Token { get => svr; set => svr = value; }

		public WebClientLaunchpadParamsSap(SAPbobsCOM.WebClientLaunchpadParams __webclientlaunchpadparams)
		{
			webclientlaunchpadparams = __webclientlaunchpadparams;
		}

		public string Guid { get => webclientlaunchpadparams.Guid; set => webclientlaunchpadparams.Guid = value; }

		public void ToXMLFile(string bstrFileName)
		{
			webclientlaunchpadparams.ToXMLFile(bstrFileName);
			// Runs only after the COM call returns, so a COM exception skips it.
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			string returnObject = webclientlaunchpadparams.ToXMLString();
			return returnObject;
		}
		public string GetXMLSchema()
		{
			string returnObject = webclientlaunchpadparams.GetXMLSchema();
			return returnObject;
		}

		public void FromXMLFile(string bstrFileName)
		{
			webclientlaunchpadparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			webclientlaunchpadparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// Later member calls then hit a null reference until SetOriginalSapObject supplies an
			// object.
			OriginalSapObject = null;
		}

		#region IBaseSap
		public override object GetOriginalSapObject()
		{
			return webclientlaunchpadparams;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// A non-null object of another type throws InvalidCastException.
			webclientlaunchpadparams = (WebClientLaunchpadParams)newObject;
		}
		#endregion
	}
}
