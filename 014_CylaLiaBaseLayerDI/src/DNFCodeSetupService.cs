/*
 * Manages DNF code setups through a params handle. AddDNFCodeSetup returns the params of the new
 * row, and GetDNFCodeSetup and DeleteDNFCodeSetup take params. UpdateDNFCodeSetup takes the full
 * object, and GetDNFCodeSetupList returns a params collection.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DNFCodeSetupService : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		object GetDataInterface (DNFCodeSetupServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile (string bstrFileName);
		object GetDataInterfaceFromXMLString (string bstrXMLString);
		DNFCodeSetupParams AddDNFCodeSetup (DNFCodeSetup pIDNFCodeSetup);
		void UpdateDNFCodeSetup (DNFCodeSetup pIDNFCodeSetup);
		void DeleteDNFCodeSetup (DNFCodeSetupParams pIDNFCodeSetupParams);
		DNFCodeSetup GetDNFCodeSetup (DNFCodeSetupParams pIDNFCodeSetupParams);
		DNFCodeSetupParamsCollection GetDNFCodeSetupList ();
	}

	/// <summary>
	/// DNF code setup interface types
	/// </summary>
	public enum DNFCodeSetupServiceDataInterfaces
	{
		/// <summary>
		/// dnfcssDNFCodeSetup is 0, and the other two members follow implicitly as 1 and 2.
		/// </summary>
		dnfcssDNFCodeSetup = 0, 
		dnfcssDNFCodeSetupParamsCollection, 
		dnfcssDNFCodeSetupParams
	}
}
