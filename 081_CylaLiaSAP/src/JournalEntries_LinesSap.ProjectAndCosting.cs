/*
 * Exposes project, costing, tax and amount fields of a journal entry line through the CylaLia
 * JournalEntries_Lines interface. Each getter and setter forwards straight to the wrapped
 * journalentries_lines object, so reads reflect that line's current state and writes reach it at
 * once. PostSharp's Log aspect on every accessor records each call.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

    internal partial class JournalEntries_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries_Lines
    {
        /// <summary>
        /// No check is made here, so any string, including null, is handed to the wrapped line as
        /// is.
        /// </summary>
        public string ProjectCode
        {
            [Log]
            get
            {
                return this.journalentries_lines.ProjectCode;
            }
            [Log]
            set
            {
                this.journalentries_lines.ProjectCode = value;
            }
        }

        public string CostingCode
        {
            [Log]
            get
            {
                return this.journalentries_lines.CostingCode;
            }
            [Log]
            set
            {
                this.journalentries_lines.CostingCode = value;
            }
        }

        /// <summary>
        /// The DateTime passes through with no adjustment to its time of day or kind.
        /// </summary>
        public DateTime TaxDate
        {
            [Log]
            get
            {
                return this.journalentries_lines.TaxDate;
            }
            [Log]
            set
            {
                this.journalentries_lines.TaxDate = value;
            }
        }

        /// <summary>
        /// Doubles pass through without rounding here, so precision is left to the wrapped line.
        /// </summary>
        public double BaseSum {
            [Log]
            get
            {
                return this.journalentries_lines.BaseSum;
            }
            [Log]
            set
            {
                this.journalentries_lines.BaseSum = value;
            }
        }
        public string TaxGroup
        {
            [Log]
            get
            {
                return this.journalentries_lines.TaxGroup;
            }
            [Log]
            set
            {
                this.journalentries_lines.TaxGroup = value;
            }
        }
        public double DebitSys
        {
            [Log]
            get
            {
                return this.journalentries_lines.DebitSys;
            }
            [Log]
            set
            {
                this.journalentries_lines.DebitSys = value;
            }
        }
    }
}
