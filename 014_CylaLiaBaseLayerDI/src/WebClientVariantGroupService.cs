/*
 * Declares the service contract for WebClientVariantGroup records. Get takes a
 * WebClientVariantGroupParams key and returns the full group, and Add takes a full group and
 * returns a key object. Update takes a full group, Delete takes a key, and GetList returns keys as
 * a WebClientVariantGroupParamsCollection. The three GetDataInterface methods return an object
 * chosen by an enum value or built from an XML file or string, so callers must cast the result.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	/// <summary>
	/// A typical sequence builds a group through GetDataInterface, passes it to Add, and then keeps
	/// the returned key for later Get or Delete calls.
	/// </summary>
	[SAP]
	public interface WebClientVariantGroupService : IDisposable, IBaseSap
	{
		#region Public methods

		/// <param name="enumMSDI">CylaLia.BaseLayer.DI.WebClientVariantGroupServiceDataInterfaces</param>
		/// <returns>System.Object</returns>
		object GetDataInterface(WebClientVariantGroupServiceDataInterfaces enumMSDI);

		/// <param name="bstrFileName">System.String</param>
		/// <returns>System.Object</returns>
		object GetDataInterfaceFromXMLFile(string bstrFileName);

		/// <param name="bstrXMLString">System.String</param>
		/// <returns>System.Object</returns>
		object GetDataInterfaceFromXMLString(string bstrXMLString);

		/// <param name="pIWebClientVariantGroupParams">CylaLia.BaseLayer.DI.WebClientVariantGroupParams</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantGroup</returns>
		WebClientVariantGroup Get(WebClientVariantGroupParams pIWebClientVariantGroupParams);

		/// <param name="pIWebClientVariantGroup">CylaLia.BaseLayer.DI.WebClientVariantGroup</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantGroupParams</returns>
		WebClientVariantGroupParams Add(WebClientVariantGroup pIWebClientVariantGroup);

		/// <param name="pIWebClientVariantGroup">CylaLia.BaseLayer.DI.WebClientVariantGroup</param>
		void Update(WebClientVariantGroup pIWebClientVariantGroup);

		/// <param name="pIWebClientVariantGroupParams">CylaLia.BaseLayer.DI.WebClientVariantGroupParams</param>
		void Delete(WebClientVariantGroupParams pIWebClientVariantGroupParams);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantGroupParamsCollection</returns>
		WebClientVariantGroupParamsCollection GetList();

		#endregion
	}
}
