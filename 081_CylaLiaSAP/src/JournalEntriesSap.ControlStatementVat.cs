/*
 * Exposes several journal-entry properties by forwarding each read and write straight to the
 * wrapped journalentries object, holding no state of its own. String and int values pass through
 * unchanged. The yes/no properties convert between the wrapper's BoYesNoEnum and
 * SAPbobsCOM.BoYesNoEnum in both directions through Wrapper.ConvertEnum.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    internal partial class JournalEntriesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.JournalEntries, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The property-level attribute turns off PostSharp logging for the getter, while the
        /// setter's own attribute turns it back on, so writes are logged and reads are not.
        /// </summary>
        [Log(AttributeExclude = true)]
        public string ReportingSectionControlStatementVAT
        {
            get { return journalentries.ReportingSectionControlStatementVAT; }
            [Log(AttributeExclude = false)]
            set { journalentries.ReportingSectionControlStatementVAT = value; }
        }

        [Log(AttributeExclude = true)]
        public BoYesNoEnum ExcludeFromTaxReportControlStatementVAT
        {
            // Reads convert the SAPbobsCOM enum into the wrapper enum, and the setter converts
            // back the other way, so callers never touch SAPbobsCOM types.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(journalentries.ExcludeFromTaxReportControlStatementVAT); }
            [Log(AttributeExclude = false)]
            set { journalentries.ExcludeFromTaxReportControlStatementVAT = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        [Log(AttributeExclude = true)]
        public BoYesNoEnum IsCostCenterTransfer
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(journalentries.IsCostCenterTransfer); }
            [Log(AttributeExclude = false)]
            set { journalentries.IsCostCenterTransfer = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        /// <summary>
        /// This property is read-only, with no setter and so no logged write path.
        /// </summary>
        [Log(AttributeExclude = true)]
        public string SAPPassport { get { return journalentries.SAPPassport; } }

        [Log(AttributeExclude = true)]
        public int Cig
        {
            get { return journalentries.Cig; }
            // The value is passed through unchanged, with no range check here.
            [Log(AttributeExclude = false)]
            set { journalentries.Cig = value; }
        }

        [Log(AttributeExclude = true)]
        public int Cup
        {
            get { return journalentries.Cup; }
            [Log(AttributeExclude = false)]
            set { journalentries.Cup = value; }
        }
    }
}
