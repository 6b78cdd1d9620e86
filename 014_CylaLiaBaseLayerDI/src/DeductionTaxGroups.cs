/*
 * Describes a deduction tax group record loaded by its int GroupKey through GetByKey. Add and
 * Update each return an int status, and this interface has no Remove. GroupKey is read-only, while
 * GroupCode is a settable enum and GroupName, MaxRedin and GroupExtendedCode are also settable.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface DeductionTaxGroups : System.IDisposable, IBaseSap
	{
		// ================================================================
		// Methods
		// ================================================================

		void SaveToFile (string bstrFileName);
		void SaveXML (ref string pbstrFileName);
		string GetAsXML ();
		bool GetByKey (int lGroupKey);
		int Add ();
		int Update ();

		// ================================================================
		// Properties
		// ================================================================

		DataBrowser Browser {get;}
		UserFields UserFields {get;}
		int GroupKey {get;}
		BoDeductionTaxGroupCodeEnum GroupCode {get; set;}
		string GroupName {get; set;}
		double MaxRedin {get; set;}
		string GroupExtendedCode {get; set;}
	}
}
