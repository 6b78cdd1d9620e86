using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;

namespace CylaLia.LabelPrinting.Database.DefaultData
{
    /// <summary>
    /// The default printing rules (@CT_LP_TPLR) and parameter mappings (@CT_LP_PRMP) of the three default
    /// templates a company gets: the storage unit label, the item label and the batch receipt label. A rule
    /// picks the template for a requester and transaction type; a mapping fills a run parameter of the label
    /// from a field of the request (U_Type "Parameter", U_Value the field). U_TemplateCode is set by the
    /// installer to the template's DocEntry. Each call returns new lists.
    /// </summary>
    public static class DefaultSAPData
    {
        private static TemplateRulesTR Rule(string transactionType)
        {
            return new TemplateRulesTR { U_RuleIndex = 1, U_Requester = "SAP", U_TransactionType = transactionType, U_IgnoreAllOthers = "N" };
        }

        private static ParameterMapperTR Parameter(string parameterName, string requestField)
        {
            return new ParameterMapperTR { U_ParameterName = parameterName, U_Type = "Parameter", U_Value = requestField };
        }

        /// <summary>Item master data (transaction type 4).</summary>
        public static IList<TemplateRulesTR> GetDefaultRulesListForItemLabel()
        {
            return new List<TemplateRulesTR> { Rule("4") };
        }

        /// <summary>Storage units (the WMS object CT_WMS_OSTU).</summary>
        public static IList<TemplateRulesTR> GetDefaultRulesListForSU()
        {
            return new List<TemplateRulesTR> { Rule("CT_WMS_OSTU") };
        }

        /// <summary>Batches received: goods receipt PO (20) and goods receipt (59).</summary>
        public static IList<TemplateRulesTR> GetDefaultRulesListForBatchRecipt()
        {
            return new List<TemplateRulesTR> { Rule("20"), Rule("59") };
        }

        public static IList<ParameterMapperTR> GetDefaultParametersListForItemLabel()
        {
            return new List<ParameterMapperTR> { Parameter("StringPar1", "ItemCode"), Parameter("StringPar2", "ItemName"), Parameter("StringPar3", "UoM") };
        }

        public static IList<ParameterMapperTR> GetDefaultParametersListForSU()
        {
            return new List<ParameterMapperTR> { Parameter("StringPar1", "DocumentKey"), Parameter("StringPar2", "WhsCode") };
        }

        public static IList<ParameterMapperTR> GetDefaultParametersListForBatchReceipt()
        {
            return new List<ParameterMapperTR>
            {
                Parameter("StringPar1", "ItemCode"), Parameter("StringPar2", "DistNumber"), Parameter("StringPar3", "UoM"),
                Parameter("NumericPar1", "Quantity")
            };
        }
    }
}
