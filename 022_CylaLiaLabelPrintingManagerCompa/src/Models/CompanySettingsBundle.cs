/*
 * Holds one company's label-printing settings as plain properties: a format version, where and
 * when the settings came from, six flags choosing which kinds of settings an import takes, and
 * nine lists of table rows. Each list starts empty, so a reader can enumerate it without a null
 * check unless a setter assigns null.
 */
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;

namespace CylaLia.LabelPrinting.Manager.Companies.Models
{
    public class CompanySettingsBundle
    {
        public const int CurrentFormatVersion = 1;

        /// <summary>
        /// Not initialised from CurrentFormatVersion, so it stays 0 until assigned, and a bundle
        /// that never had it set reads as version 0.
        /// </summary>
        public int FormatVersion { get; set; }

        public string PluginVersion { get; set; }
        public string SourceCompany { get; set; }
        /// <summary>The server of the source company (the copy-settings dialog records it).</summary>
        public string SourceServer { get; set; }
        public string ExportedOnUtc { get; set; }

        /// <summary>
        /// Which kinds of settings the import takes from the bundle (SetCopyFlags sets them all).
        /// </summary>
        public bool ImportRequestQueries { get; set; }
        public bool ImportEvents { get; set; }
        public bool ImportTemplateRules { get; set; }
        public bool ImportTransactionTypes { get; set; }
        public bool ImportReportRules { get; set; }
        public bool ImportTemplates { get; set; }

        /// <summary>
        /// The lists and the Import flags are independent here: nothing in this class clears or
        /// skips a list when its flag is false.
        /// </summary>
        public IList<TransactionTypesTR> TransactionTypes { get; set; } = new List<TransactionTypesTR>();
        public IList<RequestQueriesTR> RequestQueries { get; set; } = new List<RequestQueriesTR>();
        public IList<EventTriggersTR> EventTriggers { get; set; } = new List<EventTriggersTR>();
        public IList<TemplatesDefinitionTR> TemplatesDefinition { get; set; } = new List<TemplatesDefinitionTR>();
        public IList<TemplateRulesTR> TemplateRules { get; set; } = new List<TemplateRulesTR>();
        public IList<ParameterMapperTR> ParameterMapper { get; set; } = new List<ParameterMapperTR>();
        public IList<ReportDocumentRulesTR> ReportDocumentRules { get; set; } = new List<ReportDocumentRulesTR>();
        public IList<ReportDocumentCustomRulesTR> ReportDocumentCustomRules { get; set; } = new List<ReportDocumentCustomRulesTR>();
        public IList<ReportParameterMapperTR> ReportParameterMapper { get; set; } = new List<ReportParameterMapperTR>();
    }
}
