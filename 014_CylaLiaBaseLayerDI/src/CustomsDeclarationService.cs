/*
 * Creates customs declaration data objects and runs add, update, get and delete with them. Add
 * returns a CustomsDeclarationParams for the new record, and Get and Delete take such a params
 * object, so the params type is the handle passed between calls.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CustomsDeclarationService : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		object GetDataInterface (CustomsDeclarationServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile (string bstrFileName);
		object GetDataInterfaceFromXMLString (string bstrXMLString);
		CustomsDeclarationParams AddCustomsDeclaration (CustomsDeclaration pICustomsDeclaration);
		void UpdateCustomsDeclaration (CustomsDeclaration pICustomsDeclaration);
		void DeleteCustomsDeclaration (CustomsDeclarationParams pICustomsDeclarationParams);
		CustomsDeclaration GetCustomsDeclaration (CustomsDeclarationParams pICustomsDeclarationParams);
	}

	/// <summary>
	/// Customs declaration interface types
	/// </summary>
	public enum CustomsDeclarationServiceDataInterfaces
	{
		cdsCustomsDeclaration = 0, 
		/// <summary>
		/// Implicitly 1, one past cdsCustomsDeclaration.
		/// </summary>
		cdsCustomsDeclarationParams
	}
}
