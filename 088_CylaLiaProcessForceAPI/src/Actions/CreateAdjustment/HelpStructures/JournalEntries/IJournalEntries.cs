/*
 * Describes a journal entry header built from SAP Business One DI API types, extended with a map
 * from document lines to journal lines and three U_ values. Lines gives access to the entry's
 * rows. Get-only members such as JdtNum, Number and the WT sums are results the implementation
 * supplies, not inputs.
 */
using SAPbobsCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.JournalEntries
{
    internal interface IJournalEntries
    {
        /// <summary>
        /// Get-only, so callers never replace the collection; they move its cursor with
        /// SetCurrentLine and grow it with Add.
        /// </summary>
        IJournalEntriesLines Lines { get; }

        /// <summary>
        /// Settable dictionary from an int key to a list of ints, so one document line can be tied
        /// to several journal lines.
        /// </summary>
        Dictionary<int, List<int>> DocumentLinesWithJournalEntriesLines { get; set; }

        BoYesNoEnum AutomaticWT { get; set; }

        BoYesNoEnum AutoVAT { get; set; }

        string BaseReference { get; }

        BoYesNoEnum BlockDunningLetter { get; set; }

        DataBrowser Browser { get; }

        string CertificationNumber { get; }

        BoYesNoEnum Corisptivi { get; set; }

        int Count { get; }

        DateTime DueDate { get; set; }

        int FolioNumber { get; }

        string FolioPrefixString { get; }

        string Indicator { get; set; }

        int JdtNum { get; }

        int LocationCode { get; set; }

        string Memo { get; set; }

        int Number { get; }

        int Original { get; }

        TransTypesEnum OriginalJournal { get; }

        PrintStatusEnum Printed { get; }

        int PrivateKeyVersion { get; }

        string ProjectCode { get; set; }

        string Reference { get; set; }

        string Reference2 { get; set; }

        string Reference3 { get; set; }

        DateTime ReferenceDate { get; set; }

        BoYesNoEnum Report347 { get; set; }

        BoYesNoEnum ReportEU { get; set; }

        int Series { get; set; }

        string SignatureDigest { get; }

        string SignatureInputMessage { get; }

        BoYesNoEnum StampTax { get; set; }

        DateTime StornoDate { get; set; }

        DateTime TaxDate { get; set; }

        string TransactionCode { get; set; }

        BoYesNoEnum UseAutoStorno { get; set; }

        UserFields UserFields { get; }

        DateTime VatDate { get; set; }

        WithholdingTaxData WithholdingTaxData { get; }

        double WTSum { get; }

        double WTSumFC { get; }

        double WTSumSC { get; }

        /// <summary>
        /// U_TransType, U_BaseRef and U_BaseJERef are settable header values kept apart from the
        /// UserFields collection; note U_BaseRef is an int while BaseReference is a get-only
        /// string.
        /// </summary>
        string U_TransType { get; set; }

        int U_BaseRef { get; set; }

        int U_BaseJERef { get; set; }


    }
}
