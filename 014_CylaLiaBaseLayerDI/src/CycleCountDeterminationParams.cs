/*
 * Identifies a cycle count determination by WarehouseCode for CycleCountDeterminationsService.Get.
 * CycleBy is read-only here and is a plain int, unlike the enum-typed CycleBy on
 * CycleCountDetermination. It serializes to and from XML.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CycleCountDeterminationParams : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		void ToXMLFile (string bstrFileName);
		string ToXMLString ();
		string GetXMLSchema ();
		void FromXMLFile (string bstrFileName);
		void FromXMLString (string bstrXML);

		// ================================================================
		// Properties
		// ================================================================

		string WarehouseCode {get; set;}
		int CycleBy {get;}
	}
}
