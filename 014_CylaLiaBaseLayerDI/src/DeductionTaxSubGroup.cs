/*
 * Holds a deduction tax subgroup as a settable GroupCode and GroupName, with XML round-trip
 * methods. DeductionTaxSubGroupsService takes it for add and update calls and returns it from
 * GetDeductionTaxSubGroup.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DeductionTaxSubGroup : System.IDisposable, IBaseSap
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

		string GroupCode {get; set;}
		string GroupName {get; set;}
	}
}
