/*
 * Supports only adding and getting default elements. Add takes a DefaultElementsforCR and returns
 * its params, and Get takes params and returns the element. There is no update, delete or list.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DefaultElementsforCRService : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		object GetDataInterface (DefaultElementsforCRServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile (string bstrFileName);
		object GetDataInterfaceFromXMLString (string bstrXMLString);
		DefaultElementsforCR Get (DefaultElementsforCRParams pIDefaultElementsforCRParams);
		DefaultElementsforCRParams Add (DefaultElementsforCR pIDefaultElementsforCR);
	}

	/// <summary>
	/// Default Elements for CR interface types
	/// </summary>
	public enum DefaultElementsforCRServiceDataInterfaces
	{
		/// <summary>
		/// pdsDefaultElementsforCRParams follows implicitly as 1.
		/// </summary>
		pdsDefaultElementsforCR = 0, 
		pdsDefaultElementsforCRParams
	}
}
