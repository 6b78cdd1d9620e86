/*
 * Describes a deduction tax hierarchy loaded by an int AbsEntry, with a BPCode, a validity range
 * from ValidFrom to ValidUntil, and rows in Lines. It offers Add and Update but no Remove, plus
 * XML export. AbsEntry and LastUpdated are read-only.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DeductionTaxHierarchies : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		void SaveToFile (string bstrFileName);
		void SaveXML (ref string pbstrFileName);
		string GetAsXML ();
		bool GetByKey (int lAbsEntry);
		int Add ();
		int Update ();

		// ================================================================
		// Properties
		// ================================================================

		DataBrowser Browser {get;}
		UserFields UserFields {get;}
		int AbsEntry {get;}
		string BPCode {get; set;}
		string HierarchyCode {get; set;}
		string HierarchyName {get; set;}
		DateTime ValidFrom {get; set;}
		DateTime ValidUntil {get; set;}
		DeductionTaxHierarchies_Lines Lines {get;}
		/// <summary>
		/// DeductionPercent here is a double, while the line property of the same name is an int.
		/// </summary>
		double DeductionPercent {get; set;}
		double MaximumTotal {get; set;}
		DateTime LastUpdated {get;}
	}
}
