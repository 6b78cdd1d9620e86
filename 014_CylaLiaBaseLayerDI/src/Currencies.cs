/*
 * Describes a currency record that is looked up by its string code and then added, updated or
 * removed, and can be exported to XML. GetByKey reports success as a bool, while Add, Update and
 * Remove return an int status. Browser and UserFields are read-only handles to the companion
 * DataBrowser and user-field objects.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface Currencies : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		int Add ();
		bool GetByKey (string Currency);
		int Update ();
		int Remove ();
		/// <summary>
		/// FileName is passed by ref, so the caller's variable may hold a different value after the
		/// call returns.
		/// </summary>
		void SaveXML (ref string FileName);
		string GetAsXML ();
		void SaveToFile (string FileName);

		// ================================================================
		// Properties
		// ================================================================

		string Code {get; set;}
		string Name {get; set;}
		string DocumentsCode {get; set;}
		DataBrowser Browser {get;}
		UserFields UserFields {get;}
		string InternationalDescription {get; set;}
		string HundredthName {get; set;}
		string EnglishName {get; set;}
		string EnglishHundredthName {get; set;}
		string PluralInternationalDescription {get; set;}
		string PluralHundredthName {get; set;}
		string PluralEnglishName {get; set;}
		string PluralEnglishHundredthName {get; set;}
		CurrenciesDecimalsEnum Decimals {get; set;}
		RoundingSysEnum Rounding {get; set;}
		BoYesNoEnum RoundingInPayment {get; set;}
		double MaxIncomingAmtDiff {get; set;}
		double MaxOutgoingAmtDiff {get; set;}
		double MaxIncomingAmtDiffPercent {get; set;}
		double MaxOutgoingAmtDiffPercent {get; set;}
	}

	/// <summary>
	/// Currencies decimal places settings
	/// </summary>
	public enum CurrenciesDecimalsEnum
	{
		/// <summary>
		/// From cd1Digit onward each value is the digit count plus one, so cd3Digits is 3 + 1 = 4;
		/// cdDefault is 0 and cdWithoutDecimals is 1.
		/// </summary>
		cdDefault = 0, 
		cdWithoutDecimals = 1, 
		cd1Digit = 2, 
		cd2Digits = 3, 
		cd3Digits = 4, 
		cd4Digits = 5, 
		cd5Digits = 6, 
		cd6Digits = 7
	}
}
