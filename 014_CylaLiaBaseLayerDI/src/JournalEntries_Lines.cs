/*
 * Declares a line cursor over a journal entry's rows. Each row has an account or ShortName, Debit
 * and Credit with foreign-currency and system-currency counterparts, dates, references, five
 * costing codes and tax fields. Rows are appended with Add and selected with SetCurrentLine, and
 * no Delete is declared.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface JournalEntries_Lines: System.IDisposable, IBaseSap
	{
		UserFields UserFields {get;}
		int Count {get;}
		/// <summary>
		/// Line_ID is get-only, so a row's identifier cannot be assigned through this contract.
		/// </summary>
		int Line_ID {get;}
		string AccountCode
		{
			get;
			set;
		}
		/// <summary>
		/// Debit and Credit are two separate settable doubles. FCDebit/FCCredit and
		/// DebitSys/CreditSys below repeat the split for the other currencies.
		/// </summary>
		double Debit
		{
			get;
			set;
		}
		double Credit
		{
			get;
			set;
		}
		double FCDebit
		{
			get;
			set;
		}
		double FCCredit
		{
			get;
			set;
		}
		string FCCurrency
		{
			get;
			set;
		}
		DateTime DueDate
		{
			get;
			set;
		}
		string ShortName
		{
			get;
			set;
		}
		string ContraAccount
		{
			get;
			set;
		}
		string LineMemo
		{
			get;
			set;
		}
		DateTime ReferenceDate1
		{
			get;
			set;
		}
		DateTime ReferenceDate2
		{
			get;
			set;
		}
		string Reference1
		{
			get;
			set;
		}
		string Reference2
		{
			get;
			set;
		}
		string ProjectCode
		{
			get;
			set;
		}
		/// <summary>
		/// CostingCode is the first of five costing codes. Codes 2 to 4 follow later, and
		/// CostingCode5 comes after LocationCode.
		/// </summary>
		string CostingCode
		{
			get;
			set;
		}
		DateTime TaxDate
		{
			get;
			set;
		}
		double BaseSum
		{
			get;
			set;
		}
		string TaxGroup
		{
			get;
			set;
		}
		double DebitSys
		{
			get;
			set;
		}
		double CreditSys
		{
			get;
			set;
		}
		DateTime VatDate
		{
			get;
			set;
		}
		BoYesNoEnum VatLine
		{
			get;
			set;
		}
		double SystemBaseAmount
		{
			get;
			set;
		}
		double VatAmount
		{
			get;
			set;
		}
		double SystemVatAmount
		{
			get;
			set;
		}
		double GrossValue
		{
			get;
			set;
		}
		string AdditionalReference
		{
			get;
			set;
		}
		int CheckAbs {get;}
		string CostingCode2
		{
			get;
			set;
		}
		string CostingCode3
		{
			get;
			set;
		}
		string CostingCode4
		{
			get;
			set;
		}
		string TaxCode
		{
			get;
			set;
		}
		BoTaxPostAccEnum TaxPostAccount
		{
			get;
			set;
		}
		int LocationCode
		{
			get;
			set;
		}
		string CostingCode5
		{
			get;
			set;
		}
		/// <summary>
		/// The equalization and total tax figures, in both local and system form, are get-only,
		/// while VatAmount and SystemVatAmount above can be set.
		/// </summary>
		double EqualizationTaxAmount {get;}
		double SystemEqualizationTaxAmount {get;}
		double TotalTax {get;}
		double SystemTotalTax {get;}
		BoYesNoEnum WTLiable
		{
			get;
			set;
		}
		BoYesNoEnum WTRow
		{
			get;
			set;
		}
		string ControlAccount
		{
			get;
			set;
		}
		BoYesNoEnum PaymentBlock
		{
			get;
			set;
		}
		int BlockReason
		{
			get;
			set;
		}
		string FederalTaxID
		{
			get;
			set;
		}
		CashFlowAssignments PrimaryFormItems {get;}
		int BPLID
		{
			get;
			set;
		}
		/// <summary>
		/// BPLID can be set, but BPLName and VATRegNum are get-only.
		/// </summary>
		string BPLName {get;}
		string VATRegNum {get;}
		BoYesNoEnum PaymentOrdered {get;}
		int ExposedTransNumber
		{
			get;
			set;
		}
		/// <summary>
		/// DocumentArray, DocumentLine and CostElementCode are get-only on each row.
		/// </summary>
		int DocumentArray {get;}
		int DocumentLine {get;}
		string CostElementCode {get;}
		int Cig
		{
			get;
			set;
		}
		int Cup
		{
			get;
			set;
		}
		void SetCurrentLine(int LineNum);
        void Add();
	}
}
