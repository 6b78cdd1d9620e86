/*
 * Declares the service contract for WTDCode records. AddWTDCode takes a WTDCode and returns a
 * WTDCodeParamsCollection, and Delete takes such a collection. Get takes a single WTDCodeParams,
 * and UpdateWTDCode takes a full WTDCode. The GetDataInterface methods return an untyped object,
 * chosen by an enum value or built from an XML file or string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	/// <summary>
	/// No list method is declared, so the key collection that Delete needs comes from AddWTDCode or
	/// from the GetDataInterface methods.
	/// </summary>
	[SAP]
	public interface WitholdingTaxDefinitionService : IDisposable, IBaseSap
	{
		#region Public methods

		/// <param name="enumMSDI">CylaLia.BaseLayer.DI.WitholdingTaxDefinitionServiceDataInterfaces</param>
		/// <returns>System.Object</returns>
		object GetDataInterface(WitholdingTaxDefinitionServiceDataInterfaces enumMSDI);

		/// <param name="bstrFileName">System.String</param>
		/// <returns>System.Object</returns>
		object GetDataInterfaceFromXMLFile(string bstrFileName);

		/// <param name="bstrXMLString">System.String</param>
		/// <returns>System.Object</returns>
		object GetDataInterfaceFromXMLString(string bstrXMLString);

		/// <param name="pIWTDCode">CylaLia.BaseLayer.DI.WTDCode</param>
		/// <returns>CylaLia.BaseLayer.DI.WTDCodeParamsCollection</returns>
		WTDCodeParamsCollection AddWTDCode(WTDCode pIWTDCode);

		/// <param name="pIWTDCode">CylaLia.BaseLayer.DI.WTDCode</param>
		void UpdateWTDCode(WTDCode pIWTDCode);

		/// <param name="pIWTDCodeParamsCollection">CylaLia.BaseLayer.DI.WTDCodeParamsCollection</param>
		void Delete(WTDCodeParamsCollection pIWTDCodeParamsCollection);

		/// <param name="pIWTDCodeParams">CylaLia.BaseLayer.DI.WTDCodeParams</param>
		/// <returns>CylaLia.BaseLayer.DI.WTDCode</returns>
		WTDCode Get(WTDCodeParams pIWTDCodeParams);

		#endregion
	}
}
