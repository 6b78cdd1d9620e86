/*
 * Describes one setup row from a cycle count determination's setup collection, with XML round-trip
 * methods. The flags Alert, ExcludeItemsWithZeroQuantity and ChangeExistingItems use BoYesNoEnum
 * rather than bool.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CycleCountDeterminationSetup : System.IDisposable, IBaseSap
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
		int Entry {get; set;}
		int CycleCode {get; set;}
		BoYesNoEnum Alert {get; set;}
		int DestinationUser {get; set;}
		/// <summary>
		/// Both DateTime properties are read-only, so callers cannot assign NextCountingDate or
		/// Time through this interface.
		/// </summary>
		DateTime NextCountingDate {get;}
		DateTime Time {get;}
		BoYesNoEnum ExcludeItemsWithZeroQuantity {get; set;}
		BoYesNoEnum ChangeExistingItems {get; set;}
	}
}
