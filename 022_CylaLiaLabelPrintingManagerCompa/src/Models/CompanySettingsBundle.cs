using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure.SAPTableRepresentation;

namespace CylaLia.LabelPrinting.Manager.Companies.Models
{
    public class CompanySettingsBundle
    {
        public const int CurrentFormatVersion = 1;

        /// <summary>
        /// Defaults to 0, not CurrentFormatVersion; whoever builds a bundle has to set it.
        /// </summary>
        public int FormatVersion { get; set; }

        public string PluginVersion { get; set; }
        public string SourceCompany { get; set; }
        public string ExportedOnUtc { get; set; }

        /// <summary>
        /// Every list starts empty, so a bundle with no rows of a kind holds an empty list rather
        /// than null, unless a setter assigns null.
        /// </summary>
        public List<TransactionTypesTR> TransactionTypes { get; set; } = new List<TransactionTypesTR>();
        public List<RequestQueriesTR> RequestQueries { get; set; } = new List<RequestQueriesTR>();
        public List<EventTriggersTR> EventTriggers { get; set; } = new List<EventTriggersTR>();
        public List<TemplatesDefinitionTR> TemplatesDefinition { get; set; } = new List<TemplatesDefinitionTR>();
        public List<TemplateRulesTR> TemplateRules { get; set; } = new List<TemplateRulesTR>();
        public List<ParameterMapperTR> ParameterMapper { get; set; } = new List<ParameterMapperTR>();
        public List<ReportDocumentRulesTR> ReportDocumentRules { get; set; } = new List<ReportDocumentRulesTR>();
        public List<ReportDocumentCustomRulesTR> ReportDocumentCustomRules { get; set; } = new List<ReportDocumentCustomRulesTR>();
        public List<ReportParameterMapperTR> ReportParameterMapper { get; set; } = new List<ReportParameterMapperTR>();
    }
}
