/*
 * Loads the items a roll-over must revalue, from SQL Server or HANA, and builds batched WHERE
 * fragments for resource revisions. The two public methods share one shape: on HANA they first run
 * a declare statement and a fill statement on the connection to prepare a temporary table, then
 * run a select; on SQL Server they run one select template directly. Each result row becomes an
 * ItemToRevaluate. IsItemCostManagedByWarehouses picks both the template family and the warehouse
 * column: per-warehouse rows read WarehouseCode, other rows use DefaultWarehouse.
 * GetResourceRevaluationSqlStatement joins item and revision conditions with OR, in groups of at
 * most 1000, escaping literals through EscapeSqlLiteral.
 */
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    internal partial class RollOverManager
    {
        /// <summary>
        /// Reads rows from the inactive-item revaluation templates and maps each row to an
        /// ItemToRevaluate, returning as soon as the reader is exhausted.
        /// </summary>
        public List<ItemToRevaluate> GetInactiveItemsToRevaluate(DbTransaction transaction)
        {
            // Fetched once with the caller's transaction and formatted into every query text
            // below. It is separate from PriceDecimalLevel, which rounds the new cost in C# after
            // reading.
            var priceDecimalPrecision = GetPriceDecimalPrecision(transaction);
            // Starts with capacity 1 only as an initial size; with no matching rows the caller
            // gets an empty list, not null.
            List<ItemToRevaluate> items = new List<ItemToRevaluate>(1);
            if (IsItemCostManagedByWarehouses)
            {
                // Only HANA needs the two preparation statements. The SQL Server path prepares
                // nothing here and goes straight to its single select template below.
                if (DatabaseConnectionType == DatabaseType.Hana)
                {
                    using (var initializeCommand = DataLayerConnection.CreateCommand())
                    {
                        // The declare must run before the fill statement, and both must finish
                        // before the select, which reads the table they prepare.
                        initializeCommand.CommandText = Data.HanaQueries.GetRevaluationDataInactiveItemsBasedOnTemporaryTableDeclare;
                        initializeCommand.ExecuteNonQuery();
                    }
                    using (var initializeCommand = DataLayerConnection.CreateCommand())
                    {
                        // The placeholders are {0} TargetCostCategory, {1}
                        // WarehouseCodesSqlStatement and {2} the precision. The template and the
                        // select below must use the same order.
                        initializeCommand.CommandText = string.Format(Data.HanaQueries.GetRevaluationDataInactiveItemsBasedOnTemporaryTable, TargetCostCategory, WarehouseCodesSqlStatement, priceDecimalPrecision);
                        initializeCommand.ExecuteNonQuery();
                    }
                }
            }
            else
            {
                if (DatabaseConnectionType == DatabaseType.Hana)
                {
                    using (var initializeCommand = DataLayerConnection.CreateCommand())
                    {
                        // The variant without warehouse management has its own declare and fill
                        // pair, so changing one family of templates does not affect the other.
                        initializeCommand.CommandText = Data.HanaQueries.GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTableDeclare;
                        initializeCommand.ExecuteNonQuery();
                    }
                    using (var initializeCommand = DataLayerConnection.CreateCommand())
                    {
                        // With no warehouse list, the precision moves to {1}. Swapping these
                        // arguments would put a number where the template expects the cost
                        // category, or the reverse.
                        initializeCommand.CommandText = string.Format(Data.HanaQueries.GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTable, TargetCostCategory, priceDecimalPrecision);
                        initializeCommand.ExecuteNonQuery();
                    }
                }
            }

            // One command object serves both branches, and only the CommandText differs. The
            // warehouse branch returns from inside its reader block, so the code after it runs
            // only when costs are not managed by warehouses.
            using (var commandToExecute = DataLayerConnection.CreateCommand())
            {
                if (IsItemCostManagedByWarehouses)
                {
                    // The SQL Server template gets the same three arguments as the HANA fill and
                    // select statements, so all three texts must keep their placeholders aligned.
                    commandToExecute.CommandText = DatabaseConnectionType == DatabaseType.SQL
                        ? string.Format(Data.MsSqlQueries.GetRevaluationDataInactiveItemsBasedOnTemporaryTable, TargetCostCategory, WarehouseCodesSqlStatement, priceDecimalPrecision) 
                        : string.Format(Data.HanaQueries.GetRevaluationDataInactiveItemsBasedOnTemporaryTableSelect, TargetCostCategory, WarehouseCodesSqlStatement, priceDecimalPrecision);
                    // A null transaction leaves the command without one and runs it outside any
                    // transaction.
                    if (transaction != null)
                    {
                        commandToExecute.Transaction = transaction;
                    }

                    using (var reader = commandToExecute.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column names here must match the aliases produced by both the SQL
                            // Server and the HANA select templates, or the indexer throws.
                            string itemCode = Convert.ToString(reader["ItemCode"], CultureInfo.InvariantCulture);
                            string warehouseCode = Convert.ToString(reader["WarehouseCode"], CultureInfo.InvariantCulture);
                            // ConvertToDouble turns the raw column value into a double. Only
                            // NewItemCost is rounded afterwards, and CurrentItemCost is kept as
                            // read.
                            double newItemCost = ConvertToDouble(reader["NewItemCost"]);
                            double currentItemCost = ConvertToDouble(reader["CurrentItemCost"]);
                            string distributionRule1 = Convert.ToString(reader["OcrCode1"], CultureInfo.InvariantCulture);
                            string distributionRule2 = Convert.ToString(reader["OcrCode2"], CultureInfo.InvariantCulture);
                            string distributionRule3 = Convert.ToString(reader["OcrCode3"], CultureInfo.InvariantCulture);
                            string distributionRule4 = Convert.ToString(reader["OcrCode4"], CultureInfo.InvariantCulture);
                            string distributionRule5 = Convert.ToString(reader["OcrCode5"], CultureInfo.InvariantCulture);
                            string projectCode = Convert.ToString(reader["ProjectCode"], CultureInfo.InvariantCulture);
                            string isInventoryItem = Convert.ToString(reader["IsInventoryItem"], CultureInfo.InvariantCulture);

                            // For example, with PriceDecimalLevel 2 a cost of 12.3456 becomes
                            // 12.35. Math.Round with no mode rounds exact midpoints to the even
                            // digit.
                            newItemCost = Math.Round(newItemCost, PriceDecimalLevel);
                            // IsInventoryItem is true only for exactly "Y". "N", lowercase "y" or
                            // an empty value all give false.
                            var itemToRevaluate = new ItemToRevaluate()
                            {
                                ItemCode = itemCode,
                                WarehouseCode = warehouseCode,
                                NewItemCost = newItemCost,
                                CurrentItemCost = currentItemCost,
                                DistributionRule1 = distributionRule1,
                                DistributionRule2 = distributionRule2,
                                DistributionRule3 = distributionRule3,
                                DistributionRule4 = distributionRule4,
                                DistributionRule5 = distributionRule5,
                                ProjectCode = projectCode,
                                IsInventoryItem = isInventoryItem == "Y",
                            };
                            items.Add(itemToRevaluate);
                        }
                        return items;
                    }

                }

                // Reached only when item cost is not managed by warehouses. The SQL Server
                // template takes the same two arguments as the HANA variant: category at {0} and
                // precision at {1}.
                commandToExecute.CommandText = DatabaseConnectionType == DatabaseType.SQL
                    ? string.Format(Data.MsSqlQueries.GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTable, TargetCostCategory, priceDecimalPrecision) 
                    : string.Format(Data.HanaQueries.GetRevaluationDataInactiveItemsItemIsNotManagedByWarehouseBasedOnTemporaryTableSelect, TargetCostCategory, priceDecimalPrecision);
                if (transaction != null)
                {
                    commandToExecute.Transaction = transaction;
                }
                using (var reader = commandToExecute.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string itemCode = Convert.ToString(reader["ItemCode"], CultureInfo.InvariantCulture);
                        double newItemCost = ConvertToDouble(reader["NewItemCost"]);
                        double currentItemCost = ConvertToDouble(reader["CurrentItemCost"]);
                        string distributionRule1 = Convert.ToString(reader["OcrCode1"], CultureInfo.InvariantCulture);
                        string distributionRule2 = Convert.ToString(reader["OcrCode2"], CultureInfo.InvariantCulture);
                        string distributionRule3 = Convert.ToString(reader["OcrCode3"], CultureInfo.InvariantCulture);
                        string distributionRule4 = Convert.ToString(reader["OcrCode4"], CultureInfo.InvariantCulture);
                        string distributionRule5 = Convert.ToString(reader["OcrCode5"], CultureInfo.InvariantCulture);
                        string projectCode = Convert.ToString(reader["ProjectCode"], CultureInfo.InvariantCulture);
                        // These rows have no per-row warehouse, so the item's DefaultWarehouse
                        // fills WarehouseCode. Code reading the list then always finds a warehouse
                        // value in the same property.
                        string defaultWarehouse = Convert.ToString(reader["DefaultWarehouse"], CultureInfo.InvariantCulture);
                        string isInventoryItem = Convert.ToString(reader["IsInventoryItem"], CultureInfo.InvariantCulture);

                        newItemCost = Math.Round(newItemCost, PriceDecimalLevel);
                        var itemToRevaluate = new ItemToRevaluate()
                        {
                            ItemCode = itemCode,
                            NewItemCost = newItemCost,
                            CurrentItemCost = currentItemCost,
                            DistributionRule1 = distributionRule1,
                            DistributionRule2 = distributionRule2,
                            DistributionRule3 = distributionRule3,
                            DistributionRule4 = distributionRule4,
                            DistributionRule5 = distributionRule5,
                            ProjectCode = projectCode,
                            WarehouseCode = defaultWarehouse,
                            IsInventoryItem = isInventoryItem == "Y",
                        };
                        items.Add(itemToRevaluate);
                    }

                    // Returned after the reader is fully consumed. The using blocks dispose the
                    // reader before the command.
                    return items;
                }
            }
        }

        /// <summary>
        /// Follows the same steps as GetInactiveItemsToRevaluate, but it uses the general
        /// revaluation templates and passes the comparison operator "&lt;" as the last format
        /// argument of every query text.
        /// </summary>
        public List<ItemToRevaluate> GetItemsToRevaluateWithNegativeStock(DbTransaction transaction)
        {
            // The precision and the "<" operator must appear identically in the fill and select
            // texts, so HANA's prepared table and its select apply the same filter.
            var priceDecimalPrecision = GetPriceDecimalPrecision(transaction);
            List<ItemToRevaluate> items = new List<ItemToRevaluate>(1);
            if (IsItemCostManagedByWarehouses)
            {
                if (DatabaseConnectionType == DatabaseType.Hana)
                {
                    using (var initializeCommand = DataLayerConnection.CreateCommand())
                    {
                        initializeCommand.CommandText = Data.HanaQueries.GetRevaluationDataBasedOnTemporaryTableDeclare;
                        initializeCommand.ExecuteNonQuery();
                    }
                    using (var initializeCommand = DataLayerConnection.CreateCommand())
                    {
                        // Here "<" fills placeholder {3}, after category, warehouse list and
                        // precision.
                        initializeCommand.CommandText = string.Format(Data.HanaQueries.GetRevaluationDataBasedOnTemporaryTable, TargetCostCategory, WarehouseCodesSqlStatement, priceDecimalPrecision, "<");
                        initializeCommand.ExecuteNonQuery();
                    }
                }
            }
            else
            {
                if (DatabaseConnectionType == DatabaseType.Hana)
                {
                    using (var initializeCommand = DataLayerConnection.CreateCommand())
                    {
                        initializeCommand.CommandText = Data.HanaQueries.GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTableDeclare;
                        initializeCommand.ExecuteNonQuery();
                    }
                    using (var initializeCommand = DataLayerConnection.CreateCommand())
                    {
                        // Without the warehouse list, "<" fills placeholder {2} instead.
                        initializeCommand.CommandText = string.Format(Data.HanaQueries.GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTable, TargetCostCategory, priceDecimalPrecision, "<");
                        initializeCommand.ExecuteNonQuery();
                    }
                }
            }
            using (var commandToExecute = DataLayerConnection.CreateCommand())
            {
                if (IsItemCostManagedByWarehouses)
                {
                    // The conditional picks only the template, and the arguments are shared. Both
                    // the SQL Server and the HANA select templates must therefore expect "<" at
                    // {3}.
                    commandToExecute.CommandText = string.Format(DatabaseConnectionType == DatabaseType.SQL
                        ? Data.MsSqlQueries.GetRevaluationDataBasedOnTemporaryTable
                        : Data.HanaQueries.GetRevaluationDataBasedOnTemporaryTableSelect, TargetCostCategory, WarehouseCodesSqlStatement, priceDecimalPrecision, "<");
                    // The transaction is attached only when one is given, as in the inactive-item
                    // method.
                    if (transaction != null)
                    {
                        commandToExecute.Transaction = transaction;
                    }
                    using (var reader = commandToExecute.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string itemCode = Convert.ToString(reader["ItemCode"], CultureInfo.InvariantCulture);
                            string warehouseCode = Convert.ToString(reader["WarehouseCode"], CultureInfo.InvariantCulture);
                            double newItemCost = ConvertToDouble(reader["NewItemCost"]);
                            double currentItemCost = ConvertToDouble(reader["CurrentItemCost"]);
                            string distributionRule1 = Convert.ToString(reader["OcrCode1"], CultureInfo.InvariantCulture);
                            string distributionRule2 = Convert.ToString(reader["OcrCode2"], CultureInfo.InvariantCulture);
                            string distributionRule3 = Convert.ToString(reader["OcrCode3"], CultureInfo.InvariantCulture);
                            string distributionRule4 = Convert.ToString(reader["OcrCode4"], CultureInfo.InvariantCulture);
                            string distributionRule5 = Convert.ToString(reader["OcrCode5"], CultureInfo.InvariantCulture);
                            string projectCode = Convert.ToString(reader["ProjectCode"], CultureInfo.InvariantCulture);
                            string isInventoryItem = Convert.ToString(reader["IsInventoryItem"], CultureInfo.InvariantCulture);

                            // Rounds the new cost to PriceDecimalLevel, exactly as in the
                            // inactive-item mapping, so both lists hold costs at the same scale.
                            newItemCost = Math.Round(newItemCost, PriceDecimalLevel);
                            var itemToRevaluate = new ItemToRevaluate()
                            {
                                ItemCode = itemCode,
                                WarehouseCode = warehouseCode,
                                NewItemCost = newItemCost,
                                CurrentItemCost = currentItemCost,
                                DistributionRule1 = distributionRule1,
                                DistributionRule2 = distributionRule2,
                                DistributionRule3 = distributionRule3,
                                DistributionRule4 = distributionRule4,
                                DistributionRule5 = distributionRule5,
                                ProjectCode = projectCode,
                                IsInventoryItem = isInventoryItem == "Y",
                            };
                            items.Add(itemToRevaluate);
                        }
                        // Returning here skips the non-warehouse select below, so each call runs
                        // only one select.
                        return items;
                    }

                }
                // In this family "<" sits at {2}, right after category and precision.
                commandToExecute.CommandText = string.Format(DatabaseConnectionType == DatabaseType.SQL
                    ? Data.MsSqlQueries.GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTable
                    : Data.HanaQueries.GetRevaluationDataItemIsNotManagedByWarehouseBasedOnTemporaryTableSelect, TargetCostCategory, priceDecimalPrecision, "<");
                if (transaction != null)
                {
                    commandToExecute.Transaction = transaction;
                }
                using (var reader = commandToExecute.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string itemCode = Convert.ToString(reader["ItemCode"], CultureInfo.InvariantCulture);
                        double newItemCost = ConvertToDouble(reader["NewItemCost"]);
                        double currentItemCost = ConvertToDouble(reader["CurrentItemCost"]);
                        string distributionRule1 = Convert.ToString(reader["OcrCode1"], CultureInfo.InvariantCulture);
                        string distributionRule2 = Convert.ToString(reader["OcrCode2"], CultureInfo.InvariantCulture);
                        string distributionRule3 = Convert.ToString(reader["OcrCode3"], CultureInfo.InvariantCulture);
                        string distributionRule4 = Convert.ToString(reader["OcrCode4"], CultureInfo.InvariantCulture);
                        string distributionRule5 = Convert.ToString(reader["OcrCode5"], CultureInfo.InvariantCulture);
                        string projectCode = Convert.ToString(reader["ProjectCode"], CultureInfo.InvariantCulture);
                        // DefaultWarehouse again stands in for the warehouse code, as in the
                        // inactive-item path.
                        string defaultWarehouse = Convert.ToString(reader["DefaultWarehouse"], CultureInfo.InvariantCulture);
                        string isInventoryItem = Convert.ToString(reader["IsInventoryItem"], CultureInfo.InvariantCulture);

                        newItemCost = Math.Round(newItemCost, PriceDecimalLevel);
                        var itemToRevaluate = new ItemToRevaluate()
                        {
                            ItemCode = itemCode,
                            NewItemCost = newItemCost,
                            CurrentItemCost = currentItemCost,
                            DistributionRule1 = distributionRule1,
                            DistributionRule2 = distributionRule2,
                            DistributionRule3 = distributionRule3,
                            DistributionRule4 = distributionRule4,
                            DistributionRule5 = distributionRule5,
                            ProjectCode = projectCode,
                            WarehouseCode = defaultWarehouse,
                            IsInventoryItem = isInventoryItem == "Y",
                        };
                        items.Add(itemToRevaluate);
                    }

                    // The list holds one entry per row returned, with no merging of duplicate item
                    // codes.
                    return items;
                }
            }
        }

        /// <summary>
        /// Builds one or more parenthesized OR lists, each holding at most 1000 conditions that
        /// match a "T0" row by U_ItemCode and U_Revision. For example, 2500 items give three
        /// strings of 1000, 1000 and 500 conditions. The sequence is enumerated more than once
        /// (Count, then foreach or First). An empty sequence reaches the else branch, where First
        /// throws InvalidOperationException.
        /// </summary>
        private List<string> GetResourceRevaluationSqlStatement(IEnumerable<GeneralData> items)
        {
            var resourcesTemporaryTableConditions = new List<string>(1);
            // This prefix goes before every quoted literal: uppercase N for SQL Server, lowercase
            // n for HANA.
            string prefix = this.DatabaseConnectionType == DatabaseType.SQL ? "N" : "n";
            int count = 0, maxValuesPerWhere = 1000;
            StringBuilder bldWhere = new StringBuilder();

            // A single item skips the grouping and yields one condition with no outer parentheses.
            if (items.Count() > 1)
            {
                bool first = true;
                bldWhere.AppendLine("(");
                foreach (var item in items)
                {
                    // Every condition in a group except the first is preceded by "OR ". The first
                    // flag resets with each new group.
                    if (!first)
                    {
                        bldWhere.Append("OR ");
                    }
                    bldWhere.AppendLine(string.Format(@"(""T0"".""U_ItemCode"" = {0}'{1}' AND ""T0"".""U_Revision"" = {0}'{2}')", prefix, EscapeSqlLiteral(item.ItemCode), EscapeSqlLiteral(item.RevisionCode)));
                    if (first)
                    {
                        first = false;
                    }
                    count++;
                    // When a group reaches 1000 conditions it is closed, stored, and a fresh
                    // builder opens the next group.
                    if (count == maxValuesPerWhere)
                    {
                        count = 0;
                        bldWhere.AppendLine(")");
                        resourcesTemporaryTableConditions.Add(bldWhere.ToString());
                        first = true;
                        bldWhere = new StringBuilder();
                        bldWhere.AppendLine("(");
                    }
                }
                // After the loop, count is between 0 and 999, because it resets at 1000. With
                // exactly 2000 items it is 0, so the freshly opened "(" is dropped and two strings
                // are returned.
                if (count > 0 && count < maxValuesPerWhere)
                {
                    bldWhere.AppendLine(")");
                    resourcesTemporaryTableConditions.Add(bldWhere.ToString());
                }
            }
            else
            {
                // With exactly one item this branch gives a list with one condition string.
                var item = items.First();
                bldWhere.AppendLine(string.Format(@"(""T0"".""U_ItemCode"" = {0}'{1}' AND ""T0"".""U_Revision"" = {0}'{2}')", prefix, EscapeSqlLiteral(item.ItemCode), EscapeSqlLiteral(item.RevisionCode)));
                resourcesTemporaryTableConditions.Add(bldWhere.ToString());
            }

            return resourcesTemporaryTableConditions;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal. For example, A'B
        /// becomes A''B.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // A null value stays null, and string.Format renders it as nothing, so the condition
            // compares against an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
