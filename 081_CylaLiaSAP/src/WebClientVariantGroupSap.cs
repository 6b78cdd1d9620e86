/*
 * Wraps a SAPbobsCOM WebClientVariantGroup COM object behind the CylaLia DI interface and forwards
 * every property except Token straight to it. FromXMLFile, FromXMLString and ToXMLFile call the
 * COM method first and then pass the object and method name to Execute. ToXMLString and
 * GetXMLSchema return the COM result without calling Execute. DisposeImp and SetOriginalSapObject
 * replace the wrapped reference that all forwarding members depend on.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
namespace CylaLia.SAP
{
	[Wraps(WrapperType=typeof(SAPbobsCOM.WebClientVariantGroup))]
	internal class WebClientVariantGroupSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantGroup, System.IDisposable, IBaseSap
	{
		/// <summary>
		/// Set by the constructor, replaced by SetOriginalSapObject and nulled by DisposeImp, after
		/// which any forwarding member throws NullReferenceException.
		/// </summary>
		private SAPbobsCOM.WebClientVariantGroup webclientvariantgroup;
		/// <summary>
		/// Kept only in this wrapper; no member passes it to the COM object.
		/// </summary>
		private string token;
		public SAPbobsCOM.WebClientVariantGroup OriginalSapObject
		{
			get { return this.webclientvariantgroup; }
			private set { this.webclientvariantgroup = value; }
		}
		public WebClientVariantGroupSap(SAPbobsCOM.WebClientVariantGroup __webclientvariantgroup)
		{
			this.webclientvariantgroup = __webclientvariantgroup;
		}
		public string Token
		{
			get { return this.token; }
			set { this.token = value; }
		}
		public string Guid
		{
			get { return this.webclientvariantgroup.Guid; }
			set { this.webclientvariantgroup.Guid = value; }
		}
		public int UserID
		{
			get { return this.webclientvariantgroup.UserID; }
			set { this.webclientvariantgroup.UserID = value; }
		}
		public string ViewType
		{
			get { return this.webclientvariantgroup.ViewType; }
			set { this.webclientvariantgroup.ViewType = value; }
		}
		public string ViewId
		{
			get { return this.webclientvariantgroup.ViewId; }
			set { this.webclientvariantgroup.ViewId = value; }
		}
		public string ObjectName
		{
			get { return this.webclientvariantgroup.ObjectName; }
			set { this.webclientvariantgroup.ObjectName = value; }
		}
		public string DefaultVariant
		{
			get { return this.webclientvariantgroup.DefaultVariant; }
			set { this.webclientvariantgroup.DefaultVariant = value; }
		}
		public void ToXMLFile(string bstrFileName)
		{
			this.webclientvariantgroup.ToXMLFile(bstrFileName);
			// Runs only after the COM call returns, so an exception from ToXMLFile skips Execute.
			Execute(this.OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			string ret;
			ret = this.webclientvariantgroup.ToXMLString();
			return ret;
		}
		public string GetXMLSchema()
		{
			string ret;
			ret = this.webclientvariantgroup.GetXMLSchema();
			return ret;
		}
		public void FromXMLFile(string bstrFileName)
		{
			this.webclientvariantgroup.FromXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			this.webclientvariantgroup.FromXMLString(bstrXML);
			Execute(this.OriginalSapObject, "FromXMLString");
		}
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			object ret;
			ret = this.webclientvariantgroup;
			return ret;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked at run time, so an object that cannot convert to
			// WebClientVariantGroup fails here rather than at compile time.
			this.webclientvariantgroup = ((dynamic) newObject);
		}
	}
}
