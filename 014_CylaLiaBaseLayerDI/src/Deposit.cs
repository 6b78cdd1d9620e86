/*
 * Describes a deposit document: its header fields; the read-only line collections Checks, Credits
 * and BOEs; and its tax, income-tax and commission amounts, with XML round-trip methods.
 * DepositsService takes it for add and update calls and returns it from GetDeposit. DepositNumber
 * and AbsEntry are read-only here, so the caller does not assign the deposit's identity.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface Deposit : System.IDisposable, IBaseSap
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

		int DepositNumber {get;}
		/// <summary>
		/// DepositType, DepositAccountType and CheckDepositType are three separate enums, each set
		/// on its own.
		/// </summary>
		BoDepositTypeEnum DepositType {get; set;}
		DateTime DepositDate {get; set;}
		string DepositCurrency {get; set;}
		string DepositAccount {get; set;}
		string DepositorName {get; set;}
		string Bank {get; set;}
		string BankAccountNum {get; set;}
		string BankBranch {get; set;}
		string BankReference {get; set;}
		string JournalRemarks {get; set;}
		/// <summary>
		/// TotalLC is settable, but TotalFC and TotalSC are read-only; Commission, TaxAmount and
		/// IncomeTaxAmount follow the same split, with their SC and FC forms read-only.
		/// </summary>
		double TotalLC {get; set;}
		double TotalFC {get;}
		double TotalSC {get;}
		string AllocationAccount {get; set;}
		double DocRate {get; set;}
		string TaxAccount {get; set;}
		double TaxAmount {get; set;}
		string CommissionAccount {get; set;}
		double Commission {get; set;}
		DateTime CommissionDate {get; set;}
		string TaxCode {get; set;}
		BoDepositAccountTypeEnum DepositAccountType {get; set;}
		CheckLines Checks {get;}
		CreditLines Credits {get;}
		BOELines BOEs {get;}
		BoYesNoEnum ReconcileAfterDeposit {get; set;}
		string VoucherAccount {get; set;}
		int AbsEntry {get;}
		int Series {get; set;}
		string Project {get; set;}
		string DistributionRule {get; set;}
		string DistributionRule2 {get; set;}
		string DistributionRule3 {get; set;}
		string DistributionRule4 {get; set;}
		string DistributionRule5 {get; set;}
		string CommissionCurrency {get; set;}
		double CommissionSC {get;}
		double CommissionFC {get;}
		double TaxAmountSC {get;}
		double TaxAmountFC {get;}
		int BPLID {get; set;}
		/// <summary>
		/// User fields are typed as Fields here, as on CustomsDeclaration.
		/// </summary>
		Fields UserFields {get;}
		BoCheckDepositTypeEnum CheckDepositType {get; set;}
		string IncomeTaxAccount {get; set;}
		double IncomeTaxAmount {get; set;}
		double IncomeTaxAmountSC {get;}
		double IncomeTaxAmountFC {get;}
		int AttachmentEntry {get; set;}
	}
}
