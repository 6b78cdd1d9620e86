/*
 * Identifies a subgroup in DeductionTaxSubGroupsService calls: GroupCode is settable and GroupName
 * is read-only here. AddDeductionTaxSubGroup returns one of these, and GetDeductionTaxSubGroup
 * takes one.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DeductionTaxSubGroupParams : System.IDisposable, IBaseSap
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
		string GroupName {get;}
	}
}
