/*
 * Wraps one COM recent-activity parameters object and forwards Guid and the XML import/export
 * calls to it. After the file-writing and loading calls it passes the wrapped object and the
 * method name to the base class's Execute. Token stays in this wrapper only.
 */
namespace CylaLia.SAP
{
	using CylaLia.BaseLayer.DI;
	using CylaLia.SAP.BaseCom;
	using CylaLia.SAP.Wrapper;
	using PostSharp.Patterns.Diagnostics;

	/// <summary>
	/// Wrapper Class for SAPbobsCOM.WebClientRecentActivityParams
	/// </summary>
	[Log]
	[Wraps(WrapperType = typeof(SAPbobsCOM.WebClientRecentActivityParams))]
	internal class WebClientRecentActivityParamsSap: BaseCOMBridge, WebClientRecentActivityParams
	{
		/// <summary>
		/// Every forwarding member reads this one field, so SetOriginalSapObject redirects all of
		/// them.
		/// </summary>
		private SAPbobsCOM.WebClientRecentActivityParams webclientrecentactivityparams;
		public SAPbobsCOM.WebClientRecentActivityParams OriginalSapObject
		{
			get
			{
				return this.webclientrecentactivityparams;
			}
			private set
			{
				this.webclientrecentactivityparams = value;
			}
		}

		public WebClientRecentActivityParamsSap(SAPbobsCOM.WebClientRecentActivityParams __webclientrecentactivityparams)
		{
			webclientrecentactivityparams = __webclientrecentactivityparams;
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
		public string Guid
		{
			get
			{
				return webclientrecentactivityparams.Guid;
			}
			set
			{
				webclientrecentactivityparams.Guid = value;
			}
		}
		public void ToXMLFile(string bstrFileName)
		{
			this.webclientrecentactivityparams.ToXMLFile(bstrFileName);
			// ToXMLString and GetXMLSchema only read data, so they skip this Execute step.
			this.Execute(this.OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			return this.webclientrecentactivityparams.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return this.webclientrecentactivityparams.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
		{
			this.webclientrecentactivityparams.FromXMLFile(bstrFileName);
			this.Execute(this.OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			this.webclientrecentactivityparams.FromXMLString(bstrXML);
			this.Execute(this.OriginalSapObject, "FromXMLString");
		}
		public override void DisposeImp()
		{
			// Releases the COM object and clears the reference, so no forwarding member may be
			// called afterwards.
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return webclientrecentactivityparams;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked at runtime, so an object of another type fails
			// here.
			this.webclientrecentactivityparams = (dynamic)newObject;
		}
	}
}
