using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp
{
    internal partial class DynamicCostingDataManager
    {
        /// <summary>
        /// Whether item costs are kept per warehouse (OADM.PriceSys); set when the costing data is
        /// loaded.
        /// </summary>
        internal static bool IsItemCostManagedByWarehouse { get; set; }

        /// <summary>
        /// The key of an item revision in the roll-up dictionaries, built from the item code and the
        /// revision code only.
        /// </summary>
        internal static string GetItemKey(string itemCode, string revisionCode)
        {
            return (itemCode ?? string.Empty) + "|" + (revisionCode ?? string.Empty);
        }

        /// <summary>
        /// The data written by costing runs is also saved as CSV files only when the application
        /// setting DynamicCostingSaveCsvFilesEnabled is "true", as SchedulingBalancingEnabled does
        /// for the scheduling diagnostics.
        /// </summary>
        internal static bool IsSaveCsvFilesEnabled(string token)
        {
            return ConfigurationManager.AppSettings["DynamicCostingSaveCsvFilesEnabled"] == "true";
        }

        /// <summary>
        /// The CSV files go to CylaLia\ProcessForce\DynamicCosting under the common application data
        /// folder, which is created when missing.
        /// </summary>
        internal static string CreateCsvFolders()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia", "ProcessForce", "DynamicCosting");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The table as CSV text: a header line of the column names, then one line per row, values
        /// joined with ';'.
        /// </summary>
        internal static string GetCsvFileContent(DataTable table)
        {
            var lines = new System.Text.StringBuilder();
            lines.AppendLine(string.Join(";", table.Columns.Cast<DataColumn>().Select(x => x.ColumnName)));
            foreach (DataRow row in table.Rows)
            {
                lines.AppendLine(string.Join(";", table.Columns.Cast<DataColumn>().Select(x => row[x].ToString())));
            }
            return lines.ToString();
        }
    }
}
