/*
 * Holds the cycle-count setup for one warehouse, keyed by WarehouseCode. CycleBy chooses the
 * grouping, and a read-only collection holds the setup rows. CycleCountDeterminationsService reads
 * it with Get and writes it with Update; this interface has no add or delete of its own.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CycleCountDetermination : System.IDisposable, IBaseSap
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
		CycleCountDeterminationCycleByEnum CycleBy {get; set;}
		CycleCountDeterminationSetupCollection CycleCountDeterminationSetupCollection {get;}
	}

	/// <summary>
	/// Cycle Count Determination cycle by enum
	/// </summary>
	public enum CycleCountDeterminationCycleByEnum
	{
		/// <summary>
		/// ccdcbItemGroup is 0, and the four sublevel members follow implicitly as 1 to 4.
		/// </summary>
		ccdcbItemGroup = 0, 
		ccdcbWarehouseSublevel1, 
		ccdcbWarehouseSublevel2, 
		ccdcbWarehouseSublevel3, 
		ccdcbWarehouseSublevel4
	}
}
