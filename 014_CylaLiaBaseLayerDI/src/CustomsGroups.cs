/*
 * Describes a customs group record loaded by an int group code through GetByKey. Add, Update and
 * Remove return int statuses, and GetAsXML, SaveXML and SaveToFile export it. Code and Locked are
 * read-only. Customs, Purchase, Other and Total are each settable doubles, and nothing in this
 * interface ties Total to the other three.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface CustomsGroups : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		void SaveToFile (string bstrFileName);
		void SaveXML (ref string pbstrFileName);
		string GetAsXML ();
		bool GetByKey (int lGroupCode);
		int Add ();
		int Update ();
		int Remove ();

		// ================================================================
		// Properties
		// ================================================================

		DataBrowser Browser {get;}
		UserFields UserFields {get;}
		int Code {get;}
		string Name {get; set;}
		string Number {get; set;}
		double Customs {get; set;}
		double Purchase {get; set;}
		double Other {get; set;}
		double Total {get; set;}
		BoYesNoEnum Locked {get;}
		string CustomsAllocationAccount {get; set;}
		string CustomsExpenseAccount {get; set;}
		string PortAddress {get; set;}
		string PortState {get; set;}
	}
}
