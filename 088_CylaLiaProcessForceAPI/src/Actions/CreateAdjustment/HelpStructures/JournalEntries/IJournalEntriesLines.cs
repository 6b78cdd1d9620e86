/*
 * Describes a journal entry's rows through a single cursor, in the DI API lines style these
 * members follow. Count gives the row total, SetCurrentLine picks a row and Add appends one. Every
 * other property reads or writes the row under the cursor.
 */
using SAPbobsCOM;
using System;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.JournalEntries
{
    internal interface IJournalEntriesLines
    {
        int Count { get; }

        /// <summary>
        /// Fields carry no index of their own, so set the cursor before any read or write, or the
        /// values land on whichever row is current.
        /// </summary>
        void SetCurrentLine(int line);

        void Add();

        string AccountCode { get; set; }

        string AdditionalReference { get; set; }

        double BaseSum { get; set; }

        int BlockReason { get; set; }

        int CheckAbs { get; }

        string ContraAccount { get; set; }

        string ControlAccount { get; set; }

        string CostingCode { get; set; }

        string CostingCode2 { get; set; }

        string CostingCode3 { get; set; }

        string CostingCode4 { get; set; }

        string CostingCode5 { get; set; }

        /// <summary>
        /// Amount columns come in sets by DI API naming: Debit/Credit, DebitSys/CreditSys, and
        /// FCDebit/FCCredit together with FCCurrency.
        /// </summary>
        double Credit { get; set; }

        double CreditSys { get; set; }

        double Debit { get; set; }

        double DebitSys { get; set; }

        DateTime DueDate { get; set; }

        double EqualizationTaxAmount { get; }

        double FCCredit { get; set; }

        string FCCurrency { get; set; }

        double FCDebit { get; set; }

        string FederalTaxID { get; set; }

        double GrossValue { get; set; }

        int Line_ID { get; set; }

        string LineMemo { get; set; }

        int LocationCode { get; set; }

        BoYesNoEnum PaymentBlock { get; set; }

        CashFlowAssignments PrimaryFormItems { get; }

        string ProjectCode { get; set; }

        string Reference1 { get; set; }

        string Reference2 { get; set; }

        DateTime ReferenceDate1 { get; set; }

        DateTime ReferenceDate2 { get; set; }

        string ShortName { get; set; }

        double SystemBaseAmount { get; set; }

        double SystemEqualizationTaxAmount { get; }

        double SystemTotalTax { get; }

        double SystemVatAmount { get; set; }

        string TaxCode { get; set; }

        DateTime TaxDate { get; set; }

        string TaxGroup { get; set; }

        BoTaxPostAccEnum TaxPostAccount { get; set; }

        /// <summary>
        /// These get-only tax totals are filled by the implementation and cannot be set by callers.
        /// </summary>
        double TotalTax { get; }

        UserFields UserFields { get; }

        double VatAmount { get; set; }

        DateTime VatDate { get; set; }

        BoYesNoEnum VatLine { get; set; }

        BoYesNoEnum WTLiable { get; set; }

        BoYesNoEnum WTRow { get; set; }

        int BPLID { get; set; }
    }
}
