/*
 * Reads and updates cycle count determinations. GetList returns a params collection, Get takes one
 * params object and returns the full CycleCountDetermination, and Update writes a determination
 * back. There is no add or delete on this service.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CycleCountDeterminationsService : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		object GetDataInterface (CycleCountDeterminationsServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile (string bstrFileName);
		object GetDataInterfaceFromXMLString (string bstrXMLString);
		CycleCountDetermination Get (CycleCountDeterminationParams pICycleCountDeterminationParams);
		void Update (CycleCountDetermination pICycleCountDetermination);
		CycleCountDeterminationParamsCollection GetList ();
	}

	/// <summary>
	/// Cycle Count Determinations interface types
	/// </summary>
	public enum CycleCountDeterminationsServiceDataInterfaces
	{
		/// <summary>
		/// Members are 0, 1 and 2 in declaration order.
		/// </summary>
		ccdsCycleCountDetermination = 0, 
		ccdsCycleCountDeterminationParamsCollection, 
		ccdsCycleCountDeterminationParams
	}
}
