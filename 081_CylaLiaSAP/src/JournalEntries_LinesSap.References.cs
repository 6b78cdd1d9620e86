/*
 * Exposes a journal entry line's contra account, line memo and two reference dates and strings,
 * with each property reading and writing the same-named member of the journalentries_lines object
 * held by this partial class.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class JournalEntries_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries_Lines
    {
        /// <summary>
        /// Values pass through unchanged, with no check or conversion in this layer.
        /// </summary>
        public string ContraAccount { get => journalentries_lines.ContraAccount; set => journalentries_lines.ContraAccount = value; }
        public string LineMemo { get => journalentries_lines.LineMemo; set => journalentries_lines.LineMemo = value; }
        /// <summary>
        /// The two reference dates map to separate members and are set independently.
        /// </summary>
        public DateTime ReferenceDate1 { get => journalentries_lines.ReferenceDate1; set => journalentries_lines.ReferenceDate1 = value; }
        public DateTime ReferenceDate2 { get => journalentries_lines.ReferenceDate2; set => journalentries_lines.ReferenceDate2 = value; }
        public string Reference1 { get => journalentries_lines.Reference1; set => journalentries_lines.Reference1 = value; }
        public string Reference2 { get => journalentries_lines.Reference2; set => journalentries_lines.Reference2 = value; }
    }
}
