/*
 * Stores the settings a costed bill of materials was calculated with, and converts them to and
 * from a text value kept on a record of the @CT_PF_OITC table. GetConfigurationAsDatabaseValue
 * writes one "Name;value" line per property. LoadConfigurationFromDatabaseValue parses that text
 * back onto the same instance. The LoadConfiguration overloads fetch the text: the
 * item/revision/cost-category overload first looks up the record's Code, then the Code overload
 * reads the U_SavedCostedBomConf column and passes it to the parser. Each step returns false when
 * its lookup or value comes back empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    [Log]
    public class SavedCostedBomConfiguration
    {
        public string WarehouseCode { get; set; }

        public String RoutingCode { get; set; }

        public Double Quantity { get; set; }

        public Double BatchSize { get; set; }

        public double CostCategoryBatchSize { get; set; }

        public Double Yield { get; set; }

        public Boolean WereRealRawMaterialsCostsUsed { get; set; }

        public Boolean WasFinalGoodRelatedBatchSizeUsed { get; set; }

        public Boolean WereOwnCoproductsCostsUsed { get; set; }

        public Boolean WereOwnScrapCostsUsed { get; set; }

        /// <summary>
        /// Sets empty strings, zeros and false, so any key missing from a later load keeps these
        /// defaults.
        /// </summary>
        public SavedCostedBomConfiguration()
        {
            WarehouseCode = "";
            RoutingCode = "";
            Quantity = 0;
            BatchSize = 0;
            CostCategoryBatchSize = 0;
            Yield = 0;
            WereRealRawMaterialsCostsUsed = false;
            WasFinalGoodRelatedBatchSizeUsed = false;
            WereOwnCoproductsCostsUsed = false;
            WereOwnScrapCostsUsed = false;
        }

        /// <summary>
        /// AppendLine ends each line with Environment.NewLine, which may be "\r\n", and the loader
        /// accepts either ending. Numbers use the invariant culture, so Quantity 2.5 is written as
        /// "Quantity;2.5" on any server locale and reads back as 2.5. Flags become "Y" or "N".
        /// </summary>
        public String GetConfigurationAsDatabaseValue()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("WarehouseCode;" + WarehouseCode);
            sb.AppendLine("RoutingCode;" + RoutingCode);
            sb.AppendLine("Quantity;" + Convert.ToString(Quantity, System.Globalization.CultureInfo.InvariantCulture));
            sb.AppendLine("BatchSize;" + Convert.ToString(BatchSize, System.Globalization.CultureInfo.InvariantCulture));
            sb.AppendLine("CostCategoryBatchSize;" + Convert.ToString(CostCategoryBatchSize, System.Globalization.CultureInfo.InvariantCulture));
            sb.AppendLine("Yield;" + Convert.ToString(Yield, System.Globalization.CultureInfo.InvariantCulture));
            sb.AppendLine("WereRealRawMaterialsCostsUsed;" + (WereRealRawMaterialsCostsUsed ? "Y" : "N"));
            sb.AppendLine("WasFinalGoodRelatedBatchSizeUsed;" + (WasFinalGoodRelatedBatchSizeUsed ? "Y" : "N"));
            sb.AppendLine("WereOwnCoproductsCostsUsed;" + (WereOwnCoproductsCostsUsed ? "Y" : "N"));
            sb.AppendLine("WereOwnScrapCostsUsed;" + (WereOwnScrapCostsUsed ? "Y" : "N"));

            return sb.ToString();
        }

        /// <summary>
        /// Returns false only for null or empty input. Any other input returns true, even when no
        /// line matches a known key. Properties not named in the text keep their current values.
        /// </summary>
        public Boolean LoadConfigurationFromDatabaseValue(string value)
        {
            if(String.IsNullOrEmpty(value))
            {
                return false;
            }
            // Turning every "\r" into "\n" and then collapsing "\n\n" reduces a "\r\n" ending to
            // one separator. Any empty lines that are left are skipped in the loop.
            if(value.Contains("\r"))
            {
                value = value.Replace('\r', '\n');
                value = value.Replace("\n\n", "\n");
            }
            var lines = new List<string>(value.Split('\n'));
            if(lines.Count == 0)
            {
                return false;
            }
            var tokens = new List<string>();
            foreach(string line in lines)
            {
                if(!String.IsNullOrEmpty(line))
                {
                    // Splits each line on ';' and uses only the first two parts: the key and the
                    // value. Lines with fewer than two parts are ignored. Keys not listed in the
                    // switch fall through unchanged.
                    tokens = new List<string>(line.Split(';'));
                    if(tokens != null && tokens.Count >= 2)
                    {
                        switch(tokens[0])
                        {
                            case "WarehouseCode":
                                // Strips any stray line-break characters left in the value.
                                WarehouseCode = tokens[1].Replace("\n", "").Replace("\r", "");
                                break;
                            case "RoutingCode":
                                RoutingCode = tokens[1].Replace("\n", "").Replace("\r", "");
                                break;
                            case "Quantity":
                                Quantity = Convert.ToDouble(String.IsNullOrEmpty(tokens[1]) ? "0" : tokens[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "BatchSize":
                                BatchSize = Convert.ToDouble(String.IsNullOrEmpty(tokens[1]) ? "0" : tokens[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "CostCategoryBatchSize":
                                CostCategoryBatchSize = Convert.ToDouble(String.IsNullOrEmpty(tokens[1]) ? "0" : tokens[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "Yield":
                                Yield = Convert.ToDouble(String.IsNullOrEmpty(tokens[1]) ? "0" : tokens[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "WereRealRawMaterialsCostsUsed":
                                // Only an exact uppercase "Y" gives true. "y", "N" or anything
                                // else gives false.
                                WereRealRawMaterialsCostsUsed = tokens[1].Replace("\n", "").Replace("\r", "") == "Y";
                                break;
                            case "WasFinalGoodRelatedBatchSizeUsed":
                                WasFinalGoodRelatedBatchSizeUsed = tokens[1].Replace("\n", "").Replace("\r", "") == "Y";
                                break;
                            case "WereOwnCoproductsCostsUsed":
                                WereOwnCoproductsCostsUsed = tokens[1].Replace("\n", "").Replace("\r", "") == "Y";
                                break;
                            case "WereOwnScrapCostsUsed":
                                WereOwnScrapCostsUsed = tokens[1].Replace("\n", "").Replace("\r", "") == "Y";
                                break;

                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false if no costing record matches the three codes. Otherwise the result comes
        /// from the Code-based overload.
        /// </summary>
        public Boolean LoadConfiguration(string token, string itemCode, string revisionCode, string costCategoryCode)
        {
            var itemCostingId = GetItemCostingId(token, itemCode, revisionCode, costCategoryCode);
            if (string.IsNullOrEmpty(itemCostingId))
            {
                return false;
            }

            return LoadConfiguration(token, itemCostingId);
        }

        /// <summary>
        /// Returns false when the record is missing or its saved column is empty, leaving the
        /// properties unchanged. Otherwise returns the parser's result.
        /// </summary>
        public Boolean LoadConfiguration(string token, string itemCostingId)
        {
            string value = GetSavedConfigurationFromDatabase(token, itemCostingId);

            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            return LoadConfigurationFromDatabaseValue(value);
        }

        /// <summary>
        /// Filters on item code, revision code and cost category code. The values go to
        /// ExecuteSimpleParameters in the same order as the where fields. Returns "" when no row
        /// matches.
        /// </summary>
        private string GetItemCostingId(string token, string itemCode, string revisionCode, string costCategoryCode)
        {
            var queryManager = new QueryManager();

            queryManager.SimpleTableName = "@CT_PF_OITC";
            queryManager.SetSimpleResultFields("Code");
            queryManager.SetSimpleWhereFields("U_ItemCode", "U_RevCode", "U_CostCategoryCode");

            // The using block disposes the record set after Code is read.
            using (var recordSet = queryManager.ExecuteSimpleParameters(token, itemCode, revisionCode, costCategoryCode))
            {
                if (recordSet.RecordCount == 0)
                {
                    return "";
                }
                return recordSet.Fields.Item("Code").Value;
            }
        }

        /// <summary>
        /// Reads the saved configuration text for one costing record, selected by Code. Returns ""
        /// when no row has that Code.
        /// </summary>
        private string GetSavedConfigurationFromDatabase(string token, string itemCostingId)
        {
            var queryManager = new QueryManager();

            queryManager.SimpleTableName = "@CT_PF_OITC";
            queryManager.SetSimpleResultFields("U_SavedCostedBomConf");
            queryManager.SetSimpleWhereFields("Code");

            using (var recordSet = queryManager.ExecuteSimpleParameters(token, itemCostingId))
            {
                if (recordSet.RecordCount == 0)
                {
                    return "";
                }
                return recordSet.Fields.Item("U_SavedCostedBomConf").Value;
            }
        }
    }
}
