/*
 * Holds the header values of a journal entry in memory and owns one master JournalEntriesLines,
 * created in the constructor, through which callers add and edit the entry's lines. The properties
 * only store what callers set. Besides the lines, the object keeps a map from int keys to lists of
 * ints, named for linking document lines to journal entry lines.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.JournalEntries
{
    /// <summary>
    /// PostSharp's Log aspect adds logging around the members of this class.
    /// </summary>
    [Log]
    internal class JournalEntries : IJournalEntries
    {
        /// <summary>
        /// Built as a master, so every property access through Lines is forwarded to the child at
        /// its cursor. Its list stays empty until Add is called, and any line property read before
        /// that throws.
        /// </summary>
        private JournalEntriesLines lines;
        public JournalEntries()
        {
            lines = new JournalEntriesLines(true);
            documentLinesWithJournalEntriesLines = new Dictionary<int, List<int>>();
            documentLinesWithJournalEntriesLines.Clear();

        }

        /// <summary>
        /// Exposed only through the interface. The field is assigned just once, so the same
        /// instance is returned for the object's lifetime.
        /// </summary>
        public IJournalEntriesLines Lines => lines;

        private Dictionary<int, List<int>> documentLinesWithJournalEntriesLines;

        /// <summary>
        /// The setter replaces the whole map, so it can be set to null, and later reads then return
        /// that null.
        /// </summary>
        public Dictionary<int, List<int>> DocumentLinesWithJournalEntriesLines
        {
            get => documentLinesWithJournalEntriesLines;
            set => documentLinesWithJournalEntriesLines = value;
        }

        /// <summary>
        /// Header values are plain auto-properties. Each holds its type's default (0, null,
        /// DateTime.MinValue or the enum's zero value) until it is set.
        /// </summary>
        public SAPbobsCOM.BoYesNoEnum AutomaticWT { get; set; }
        public SAPbobsCOM.BoYesNoEnum AutoVAT { get; set; }
        public string BaseReference { get; set; }
        public SAPbobsCOM.BoYesNoEnum BlockDunningLetter { get; set; }
        public SAPbobsCOM.DataBrowser Browser { get; set; }
        public string CertificationNumber { get; set; }
        public SAPbobsCOM.BoYesNoEnum Corisptivi { get; set; }
        public int Count { get; set; }
        public DateTime DueDate { get; set; }
        public int FolioNumber { get; set; }
        public string FolioPrefixString { get; set; }
        public string Indicator { get; set; }
        public int JdtNum { get; set; }
        public int LocationCode { get; set; }
        public string Memo { get; set; }
        public int Number { get; set; }
        public int Original { get; set; }
        public SAPbobsCOM.TransTypesEnum OriginalJournal { get; set; }
        public SAPbobsCOM.PrintStatusEnum Printed { get; set; }
        public int PrivateKeyVersion { get; set; }
        public string ProjectCode { get; set; }
        public string Reference { get; set; }
        public string Reference2 { get; set; }
        public string Reference3 { get; set; }
        public DateTime ReferenceDate { get; set; }
        public SAPbobsCOM.BoYesNoEnum Report347 { get; set; }
        public SAPbobsCOM.BoYesNoEnum ReportEU { get; set; }
        public int Series { get; set; }
        public string SignatureDigest { get; set; }
        public string SignatureInputMessage { get; set; }
        public SAPbobsCOM.BoYesNoEnum StampTax { get; set; }
        public DateTime StornoDate { get; set; }
        public DateTime TaxDate { get; set; }
        public string TransactionCode { get; set; }
        public SAPbobsCOM.BoYesNoEnum UseAutoStorno { get; set; }
        public SAPbobsCOM.UserFields UserFields { get; set; }
        public DateTime VatDate { get; set; }
        public SAPbobsCOM.WithholdingTaxData WithholdingTaxData { get; set; }
        public double WTSum { get; set; }
        public double WTSumFC { get; set; }
        public double WTSumSC { get; set; }
        public string U_TransType { get; set; }
        public int U_BaseRef { get; set; }
        public int U_BaseJERef { get; set; }
    }
}
