/*
 * Declares the contract for a journal entry header. It holds dates, memo, references, series and
 * tax flags, a set of get-only values, and the Lines cursor that carries the debit and credit
 * rows. A caller fills the header and Lines and then calls Add, or loads an entry by int key with
 * GetByKey and calls Update, Remove, Cancel or Close. XML export runs through GetAsXML, SaveToFile
 * and SaveXML, and unlike Items there is no UpdateFromXML.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface JournalEntries : System.IDisposable, IBaseSap
	{
		UserFields UserFields {get;}
		/// <summary>
		/// Get-only, so rows are added and edited through the returned JournalEntries_Lines object,
		/// not by replacing it.
		/// </summary>
		JournalEntries_Lines Lines {get;}
		DateTime ReferenceDate
		{
			get;
			set;
		}
		string Memo
		{
			get;
			set;
		}
		string Reference
		{
			get;
			set;
		}
		string Reference2
		{
			get;
			set;
		}
		string TransactionCode
		{
			get;
			set;
		}
		string ProjectCode
		{
			get;
			set;
		}
		DateTime TaxDate
		{
			get;
			set;
		}
		/// <summary>
		/// JdtNum is get-only and is an int, matching the int key that GetByKey takes.
		/// </summary>
		int JdtNum {get;}
		
		DataBrowser Browser
        {
            get;
        }

		string Indicator
		{
			get;
			set;
		}
		/// <summary>
		/// UseAutoStorno is declared next to StornoDate, but nothing in the contract makes one
		/// depend on the other.
		/// </summary>
		BoYesNoEnum UseAutoStorno
		{
			get;
			set;
		}
		DateTime StornoDate
		{
			get;
			set;
		}
		/// <summary>
		/// The header declares its own Count and SetCurrentLine, separate from the ones on Lines.
		/// </summary>
		int Count {get;}
		DateTime VatDate
		{
			get;
			set;
		}
		int Series
		{
			get;
			set;
		}
		BoYesNoEnum StampTax
		{
			get;
			set;
		}
		DateTime DueDate
		{
			get;
			set;
		}
		BoYesNoEnum AutoVAT
		{
			get;
			set;
		}
		int Number {get;}
		int FolioNumber {get;}
		string FolioPrefixString {get;}
		BoYesNoEnum ReportEU
		{
			get;
			set;
		}
		BoYesNoEnum Report347
		{
			get;
			set;
		}
		PrintStatusEnum Printed {get;}
		int LocationCode
		{
			get;
			set;
		}
		int Original {get;}
		string BaseReference {get;}
		BoYesNoEnum BlockDunningLetter
		{
			get;
			set;
		}
		TransTypesEnum OriginalJournal {get;}
		BoYesNoEnum AutomaticWT
		{
			get;
			set;
		}
		/// <summary>
		/// WTSum, WTSumSC and WTSumFC are three get-only doubles, and none of them can be set here.
		/// </summary>
		double WTSum {get;}
		double WTSumSC {get;}
		double WTSumFC {get;}
		WithholdingTaxData WithholdingTaxData {get;}
		BoYesNoEnum Corisptivi
		{
			get;
			set;
		}
		/// <summary>
		/// The signature, digest, certification and key-version members are all get-only.
		/// </summary>
		string SignatureInputMessage {get;}
		string SignatureDigest {get;}
		string CertificationNumber {get;}
		int PrivateKeyVersion {get;}
		string Reference3
		{
			get;
			set;
		}
		string DocumentType
		{
			get;
			set;
		}
		int BlanketAgreementNumber {get;}
		BoYesNoEnum DeferredTax
		{
			get;
			set;
		}
		OperationCodeTypeEnum OperationCode
		{
			get;
			set;
		}
		ResidenceNumberTypeEnum ResidenceNumberType
		{
			get;
			set;
		}
		ECDPostingTypeEnum ECDPostingType
		{
			get;
			set;
		}
		int ExposedTransNumber
		{
			get;
			set;
		}
		string PointOfIssueCode {get;}
		FolioLetterEnum Letter {get;}
		int FolioNumberFrom {get;}
		int FolioNumberTo {get;}
		string ReportingSectionControlStatementVAT
		{
			get;
			set;
		}
		BoYesNoEnum ExcludeFromTaxReportControlStatementVAT
		{
			get;
			set;
		}
		BoYesNoEnum IsCostCenterTransfer
		{
			get;
			set;
		}
		string SAPPassport {get;}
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
		BoYesNoEnum AdjustTransaction
		{
			get;
			set;
		}

		int AttachmentEntry
		{
			get;
			set;
		}

        /// <summary>
        /// Add returns an int. The other write operations also return int, except SetCurrentLine,
        /// which returns void.
        /// </summary>
        int Add();
        bool GetByKey(int JdtNum);
        /// <summary>
        /// FileName is passed by ref, so the caller must pass a variable, which an implementation
        /// may overwrite.
        /// </summary>
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        int Cancel();
        int Close();
        void SetCurrentLine(int LineNum);
		string GetAsXML();
		void SaveToFile(string FileName);
    }

}
