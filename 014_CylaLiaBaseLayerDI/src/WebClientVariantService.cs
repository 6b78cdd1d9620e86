/*
 * Declares the service contract for WebClientVariant records. Get turns a WebClientVariantParams
 * key into the full variant, and Add takes a variant and returns a key object. Update takes the
 * full variant, Delete takes a key, and GetList returns keys as a
 * WebClientVariantParamsCollection. GetDataInterface and its two XML forms return an untyped
 * object that callers must cast.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	/// <summary>
	/// GetDataInterface accepts a WebClientVariantServiceDataInterfaces value whose names match
	/// WebClientVariant and its key types.
	/// </summary>
	[SAP]
	public interface WebClientVariantService : IDisposable, IBaseSap
	{
		#region Public methods

		/// <param name="enumMSDI">CylaLia.BaseLayer.DI.WebClientVariantServiceDataInterfaces</param>
		/// <returns>System.Object</returns>
		object GetDataInterface(WebClientVariantServiceDataInterfaces enumMSDI);

		/// <param name="bstrFileName">System.String</param>
		/// <returns>System.Object</returns>
		object GetDataInterfaceFromXMLFile(string bstrFileName);

		/// <param name="bstrXMLString">System.String</param>
		/// <returns>System.Object</returns>
		object GetDataInterfaceFromXMLString(string bstrXMLString);

		/// <param name="pIWebClientVariantParams">CylaLia.BaseLayer.DI.WebClientVariantParams</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariant</returns>
		WebClientVariant Get(WebClientVariantParams pIWebClientVariantParams);

		/// <param name="pIWebClientVariant">CylaLia.BaseLayer.DI.WebClientVariant</param>
		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantParams</returns>
		WebClientVariantParams Add(WebClientVariant pIWebClientVariant);

		/// <param name="pIWebClientVariant">CylaLia.BaseLayer.DI.WebClientVariant</param>
		void Update(WebClientVariant pIWebClientVariant);

		/// <param name="pIWebClientVariantParams">CylaLia.BaseLayer.DI.WebClientVariantParams</param>
		void Delete(WebClientVariantParams pIWebClientVariantParams);

		/// <returns>CylaLia.BaseLayer.DI.WebClientVariantParamsCollection</returns>
		WebClientVariantParamsCollection GetList();

		#endregion
	}
}
