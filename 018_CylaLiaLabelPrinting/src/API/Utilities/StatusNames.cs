using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// Readable names of the request statuses the service writes (Status and ReportStatus).
    /// </summary>
    public static class RequestStatusNames
    {
        private static readonly Dictionary<string, string> Names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "C", "created" }, { "R", "retry" }, { "S", "started" }, { "SR", "started (retry)" }, { "P", "processing" },
            { "PR", "reprint" }, { "F", "finished" }, { "FE", "finished with errors" }, { "E", "error" }, { "PE", "processing error" },
            { "D", "done, nothing to print" }
        };

        public static string Describe(string status)
        {
            if (string.IsNullOrEmpty(status)) return "(none)";
            return Names.TryGetValue(status.Trim(), out var name) ? $"{status} ({name})" : status;
        }

        /// <summary>
        /// The status code of a text Describe gave (the code itself for any other text; null for "(none)").
        /// </summary>
        public static string CodeOf(string description)
        {
            if (string.IsNullOrEmpty(description) || description == "(none)") return null;
            int name = description.IndexOf(" (", StringComparison.Ordinal);
            return name > 0 ? description.Substring(0, name) : description;
        }
    }

    /// <summary>
    /// Readable names of the SAP object types a request names as its transaction type.
    /// </summary>
    public static class SapTransactionNames
    {
        private static readonly Dictionary<string, string> Names = new Dictionary<string, string>
        {
            { "4", "Item" }, { "13", "A/R Invoice" }, { "14", "A/R Credit Memo" }, { "15", "Delivery" }, { "16", "Return" },
            { "17", "Sales Order" }, { "18", "A/P Invoice" }, { "20", "Goods Receipt PO" }, { "22", "Purchase Order" },
            { "59", "Goods Receipt" }, { "60", "Goods Issue" }, { "67", "Inventory Transfer" }, { "202", "Production Order" }
        };

        public static string Describe(string transactionType)
        {
            if (string.IsNullOrEmpty(transactionType)) return transactionType;
            return Names.TryGetValue(transactionType.Trim(), out var name) ? $"{transactionType} ({name})" : transactionType;
        }
    }

    /// <summary>
    /// The texts of a parameter that could not be resolved: its step name, its value and the fault.
    /// </summary>
    public static class ParameterFaultText
    {
        public static string StepName(string parameterName, string type, string value)
        {
            return $"Parameter {parameterName} ({type}: {value})";
        }

        public static string Value(object value)
        {
            return value == null || value is DBNull ? "no value" : $"value \"{value}\"";
        }

        public static string Describe(string sql, Exception failure, string valueNote)
        {
            return $"{FaultText.Of(failure)}; {valueNote}" + (string.IsNullOrEmpty(sql) ? "" : $"; query: {sql}");
        }
    }

    /// <summary>A PDF ready to be attached to a document: its source path, file name and extension.</summary>
    public class ReportAttachmentItem
    {
        public string SourcePath { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
    }
}
