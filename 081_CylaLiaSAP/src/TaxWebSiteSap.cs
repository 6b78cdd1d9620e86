/*
 * Wraps a SAPbobsCOM TaxWebSite object behind the BaseLayer TaxWebSite interface and forwards
 * property reads and writes straight to it. The XML load and save methods call the COM object
 * first, then pass it to the inherited Execute with the method's name. Disposal releases the COM
 * object and nulls the shared field, so later calls find no object.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{

	[Wraps(WrapperType = typeof(TaxWebSite))]
	[Log]
	class TaxWebSiteSap : BaseCOMBridge, BaseLayer.DI.TaxWebSite
	{
      private TaxWebSite taxwebsite;

		public TaxWebSiteSap(TaxWebSite __taxwebsite) { taxwebsite = __taxwebsite; }

      #region NotWrappedMethods
		/// <summary>
		/// Held only by the wrapper; it is never copied to the COM object.
		/// </summary>
		public string Token { get; set; }
		#endregion

		#region ---   FIELDS   ----
		public int AbsEntry { get { return taxwebsite.AbsEntry; } }
		public string WebSiteName { get { return taxwebsite.WebSiteName; } set { taxwebsite.WebSiteName = value; } }
		public string WebSiteURL { get { return taxwebsite.WebSiteURL; } set { taxwebsite.WebSiteURL = value; } }
		public string Description { get { return taxwebsite.Description; } set { taxwebsite.Description = value; } }

		#endregion

		#region ---  Methods   ----
		public void ToXMLFile(string bstrFileName) { taxwebsite.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile"); }
		public string ToXMLString() { return taxwebsite.ToXMLString(); }
		public string GetXMLSchema() { return taxwebsite.GetXMLSchema(); }
		public void FromXMLFile(string bstrFileName) { taxwebsite.FromXMLFile(bstrFileName); Execute(OriginalSapObject, "FromXMLFile"); }
		public void FromXMLString(string bstrXML) { taxwebsite.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString"); }

		#endregion


		#region --- IBaseSap Implementation  ---
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return taxwebsite;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so a wrong object type fails
			// here rather than at compile time.
			taxwebsite = (dynamic)newObject;
		}

		/// <summary>
		/// Backed by the same field as GetOriginalSapObject; because the setter is private, outside
		/// code swaps the object through SetOriginalSapObject.
		/// </summary>
		public SAPbobsCOM.TaxWebSite OriginalSapObject
		{
			get
			{
				return taxwebsite;
			}

			private
			set
			{
			   taxwebsite= value;
			}
		}


		#endregion


	}
}
