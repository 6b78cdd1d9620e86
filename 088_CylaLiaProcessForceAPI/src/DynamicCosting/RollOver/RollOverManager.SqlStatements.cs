/*
 * Builds the SQL text for the cost roll-over: batched DELETE statements for co-products, scrap,
 * rolled costs and overhead costs; the query that loads the initial item data; and the UPDATE that
 * stores the roll-over settings. Each builder picks a SQL Server or HANA template according to the
 * connection type and fills it with String.Format. The delete builders read the entry lists and
 * their Delete flags, and GetHeaderData fills InitialData through the query from
 * GetInitialDataSqlQuery. The static members get the database type from ConnectionHolder instead
 * of the instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Documents.Costing;
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    partial class RollOverManager
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal, e.g. O'Brien
        /// becomes O''Brien. A null value gives null, which String.Format writes as an empty
        /// string, so a null field ends up as the literal N''.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns one DELETE statement per batch of up to 1000 co-product entries marked Delete,
        /// and an empty list when none are marked. For example, 2500 marked entries give three
        /// statements covering 1000, 1000 and 500 entries.
        /// </summary>
        private List<string> GetCoproductsDeleteSqlStatement()
        {
            List<string> resultList = new List<string>(1);
            int currentLength = 0;
            int maxLength = 1000;
            string query;
            if (DatabaseConnectionType == DatabaseType.SQL)
                query = MsSqlQueries.GetCoproductsDeleteSqlStatement;
            else
                query = HanaQueries.GetCoproductsDeleteSqlStatement;

            StringBuilder sb = new StringBuilder();
            // Each marked entry adds one parenthesised predicate that ends in " OR ". The trailing
            // OR is removed when the batch is closed.
            string statement = " ( \"Code\" = N'{0}' AND \"U_WhsCode\" = N'{1}' AND \"U_SequenceNo\" = N'{2}' AND \"U_ItemCode\" = N'{3}' ) OR ";

            foreach (CoproductEntry entry in CoproductData)
            {
                if (entry.Delete)
                {
                    sb.Append(String.Format(statement, EscapeSqlValue(entry.Code), EscapeSqlValue(entry.U_WhsCode), EscapeSqlValue(entry.U_SequenceNo), EscapeSqlValue(entry.U_ItemCode)));

                    currentLength++;

                    // Closes a full batch. Appending "END" and then replacing " OR END" with
                    // nothing removes only the last dangling OR. The finished predicate list fills
                    // the template's placeholder, and the builder and counter are reset for the
                    // next batch.
                    if (currentLength == maxLength)
                    {
                        currentLength = 0;
                        sb.Append("END");
                        resultList.Add(String.Format(query, sb.ToString().Replace(" OR END", "")));
                        sb = new StringBuilder();
                    }
                }
            }

            // Flushes the last partial batch. When the count is exactly a multiple of 1000, the
            // counter is zero here, so no empty statement is added.
            if (currentLength != 0 && currentLength < maxLength)
            {
                sb.Append("END");
                resultList.Add(String.Format(query, sb.ToString().Replace(" OR END", "")));
            }

            return resultList;
        }

        /// <summary>
        /// Works the same way as the co-product builder, but over ScrapData. It matches each row on
        /// the same four columns and makes batches of 1000.
        /// </summary>
        private List<string> GetScrapDeleteSqlStatement()
        {
            List<string> resultList = new List<string>(1);
            int currentLength = 0;
            int maxLength = 1000;
            string query;
            if (DatabaseConnectionType == DatabaseType.SQL)
                query = MsSqlQueries.GetScrapDeleteSqlStatement;
            else
                query = HanaQueries.GetScrapDeleteSqlStatement;

            StringBuilder sb = new StringBuilder();
            string statement = " ( \"Code\" = N'{0}' AND \"U_WhsCode\" = N'{1}' AND \"U_SequenceNo\" = N'{2}' AND \"U_ItemCode\" = N'{3}' ) OR ";

            foreach (ScrapEntry entry in ScrapData)
            {
                if (entry.Delete)
                {
                    sb.Append(String.Format(statement, EscapeSqlValue(entry.Code), EscapeSqlValue(entry.U_WhsCode), EscapeSqlValue(entry.U_SequenceNo), EscapeSqlValue(entry.U_ItemCode)));
                    currentLength++;

                    // A full batch of 1000 predicates becomes one statement, and the builder
                    // starts over.
                    if (currentLength == maxLength)
                    {
                        currentLength = 0;
                        sb.Append("END");
                        resultList.Add(String.Format(query, sb.ToString().Replace(" OR END", "")));
                        sb = new StringBuilder();
                    }
                }
            }

            // Emits the leftover entries, if any, as a final, smaller statement.
            if (currentLength != 0 && currentLength < maxLength)
            {
                sb.Append("END");
                resultList.Add(String.Format(query, sb.ToString().Replace(" OR END", "")));
            }

            return resultList;
        }

        /// <summary>
        /// Works the same way over RolledCostsData, but each row is matched on Code, routing code
        /// and warehouse only. The batch size is 1000 here as well.
        /// </summary>
        private List<string> GetRolledCostsDeleteSqlStatement()
        {
            List<string> resultList = new List<string>(1);
            int currentLength = 0;
            int maxLength = 1000;
            string query;

            if (DatabaseConnectionType == DatabaseType.SQL)
                query = MsSqlQueries.GetRolledCostsDeleteSqlStatement;
            else
                query = HanaQueries.GetRolledCostsDeleteSqlStatement;

            StringBuilder sb = new StringBuilder();
            string statement = " ( \"Code\" = N'{0}' AND \"U_RtgCode\" = N'{1}' AND \"U_WhsCode\" = N'{2}' ) OR ";

            foreach (RolledCostsPrecisionEntry entry in RolledCostsData)
            {
                if (entry.Delete)
                {
                    sb.Append(String.Format(statement, EscapeSqlValue(entry.Code), EscapeSqlValue(entry.U_RtgCode), EscapeSqlValue(entry.U_WhsCode)));
                    currentLength++;

                    // The same close-and-reset step as the other builders: the trailing " OR "
                    // goes, the template is formatted, and a new builder starts.
                    if (currentLength == maxLength)
                    {
                        currentLength = 0;
                        sb.Append("END");
                        resultList.Add(String.Format(query, sb.ToString().Replace(" OR END", "")));
                        sb = new StringBuilder();
                    }
                }
            }

            // Adds the remaining predicates as a last statement. No statement is added when there
            // were none left over.
            if (currentLength != 0 && currentLength < maxLength)
            {
                sb.Append("END");
                resultList.Add(String.Format(query, sb.ToString().Replace(" OR END", "")));
            }

            return resultList;
        }

        /// <summary>
        /// Works the same way over OverheadCostsData, with a two-column match on Code and
        /// warehouse.
        /// </summary>
        private List<string> GetOverheadCostsDeleteSqlStatement()
        {
            List<string> resultList = new List<string>(1);
            int currentLength = 0;
            int maxLength = 1000;
            string query;

            if (DatabaseConnectionType == DatabaseType.SQL)
                query = MsSqlQueries.GetOverheadCostsDeleteSqlStatement;
            else
                query = HanaQueries.GetOverheadCostsDeleteSqlStatement;

            StringBuilder sb = new StringBuilder();
            string statement = " ( \"Code\" = N'{0}' AND \"U_WhsCode\" = N'{1}' ) OR ";

            foreach (OverheadCostsEntry entry in OverheadCostsData)
            {
                if (entry.Delete)
                {
                    sb.Append(String.Format(statement, EscapeSqlValue(entry.Code), EscapeSqlValue(entry.U_WhsCode)));
                    currentLength++;

                    // Every 1000 predicates become their own statement, so a single WHERE clause
                    // never holds more than 1000 OR terms.
                    if (currentLength == maxLength)
                    {
                        currentLength = 0;
                        sb.Append("END");
                        resultList.Add(String.Format(query, sb.ToString().Replace(" OR END", "")));
                        sb = new StringBuilder();
                    }
                }
            }

            // Emits whatever is left after the loop as the final statement.
            if (currentLength != 0 && currentLength < maxLength)
            {
                sb.Append("END");
                resultList.Add(String.Format(query, sb.ToString().Replace(" OR END", "")));
            }

            return resultList;
        }

        /// <summary>
        /// Loads the initial source and target costing rows into InitialData and advances the
        /// progress bar once every 2500 rows read.
        /// </summary>
        private void GetHeaderData(SAPbouiCOM.ProgressBar progressBar)
        {
            int countTotal = 0;

            string query = GetInitialDataSqlQuery();

            // On HANA the load takes three commands on the same connection, in a fixed order.
            // First a temporary table is declared, then the initial-data query fills it, then a
            // SELECT reads it back. Running them in another order, or on another connection,
            // leaves the SELECT without its table.
            if (DatabaseConnectionType == DatabaseType.Hana)
            {
                using (var declCmd = DataLayerConnection.CreateCommand())
                {
                    declCmd.CommandText = HanaQueries.GetInitialDataBasedOnTemporaryTableDeclare;
                    declCmd.ExecuteNonQuery();
                }

                using (var fillCmd = DataLayerConnection.CreateCommand())
                {
                    fillCmd.CommandText = query;
                    fillCmd.ExecuteNonQuery();
                }

                using (var command = DataLayerConnection.CreateCommand())
                {
                    command.CommandText = HanaQueries.GetInitialDataBasedOnTemporaryTableSelect;

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Convert.ToString turns a DBNull column into an empty string. The
                            // empty checks below depend on that.
                            string SourceItemCostingCode = Convert.ToString(reader["SourceItemCostingCode"], CultureInfo.InvariantCulture);
                            string SourceCostCategoryCode = Convert.ToString(reader["SourceCostCategoryCode"], CultureInfo.InvariantCulture);
                            string SourceDocumentEntry = Convert.ToString(reader["SourceDocumentEntry"], CultureInfo.InvariantCulture);
                            string TargetItemCostingCode = Convert.ToString(reader["DestinationItemCostingCode"], CultureInfo.InvariantCulture);
                            string TargetCostCategoryCode = Convert.ToString(reader["DestinationCostCategoryCode"], CultureInfo.InvariantCulture);
                            string TargetDocumentEntry = Convert.ToString(reader["DestinationDocumentEntry"], CultureInfo.InvariantCulture);
                            string ItemCode = Convert.ToString(reader["ItemCode"], CultureInfo.InvariantCulture);
                            string RevisionCode = Convert.ToString(reader["RevisionCode"], CultureInfo.InvariantCulture);
                            string IsDefaultRevision = Convert.ToString(reader["IsDefaultRevision"], CultureInfo.InvariantCulture);
                            string ValuationMethod = Convert.ToString(reader["ValuationMethod"], CultureInfo.InvariantCulture);

                            GeneralData gdEntry = new GeneralData();

                            gdEntry.SourceItemCostingCode = SourceItemCostingCode;
                            gdEntry.SourceCostCategoryCode = SourceCostCategoryCode;
                            // An empty document entry becomes 0. Any other value must be numeric,
                            // or Convert.ToInt32 throws.
                            if (string.IsNullOrEmpty(SourceDocumentEntry))
                                gdEntry.SourceDocumentEntry = 0;
                            else
                                gdEntry.SourceDocumentEntry = Convert.ToInt32(SourceDocumentEntry);

                            gdEntry.TargetItemCostingCode = TargetItemCostingCode;
                            gdEntry.TargetCostCategoryCode = TargetCostCategoryCode;
                            if (string.IsNullOrEmpty(TargetDocumentEntry))
                                gdEntry.TargetDocumentEntry = 0;
                            else
                                gdEntry.TargetDocumentEntry = Convert.ToInt32(TargetDocumentEntry);

                            gdEntry.ItemCode = ItemCode;
                            gdEntry.RevisionCode = RevisionCode;
                            // Only the exact value "Y" counts as a default revision. Empty, null
                            // or any other flag gives false.
                            gdEntry.IsDefaultRevision = (string.IsNullOrEmpty(IsDefaultRevision)) ? false : (IsDefaultRevision == "Y") ? true : false;
                            gdEntry.ValuationMethod = GetValuationMethod(ValuationMethod);

                            InitialData.Add(gdEntry);

                            countTotal++;

                            // For example, after 5000 rows the bar has been advanced twice. A
                            // total of 2499 rows never advances it.
                            if (countTotal % 2500 == 0)
                                IncreaseProgressBar(progressBar);
                        }
                    }
                }
            }
            else
            {
                // On SQL Server the initial-data query returns the rows directly, so it is read in
                // one command without a temporary table. The mapping to GeneralData below is the
                // same as in the HANA branch.
                using (var command = DataLayerConnection.CreateCommand())
                {
                    command.CommandText = query;

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string SourceItemCostingCode = Convert.ToString(reader["SourceItemCostingCode"], CultureInfo.InvariantCulture);
                            string SourceCostCategoryCode = Convert.ToString(reader["SourceCostCategoryCode"], CultureInfo.InvariantCulture);
                            string SourceDocumentEntry = Convert.ToString(reader["SourceDocumentEntry"], CultureInfo.InvariantCulture);
                            string TargetItemCostingCode = Convert.ToString(reader["DestinationItemCostingCode"], CultureInfo.InvariantCulture);
                            string TargetCostCategoryCode = Convert.ToString(reader["DestinationCostCategoryCode"], CultureInfo.InvariantCulture);
                            string TargetDocumentEntry = Convert.ToString(reader["DestinationDocumentEntry"], CultureInfo.InvariantCulture);
                            string ItemCode = Convert.ToString(reader["ItemCode"], CultureInfo.InvariantCulture);
                            string RevisionCode = Convert.ToString(reader["RevisionCode"], CultureInfo.InvariantCulture);
                            string IsDefaultRevision = Convert.ToString(reader["IsDefaultRevision"], CultureInfo.InvariantCulture);
                            string ValuationMethod = Convert.ToString(reader["ValuationMethod"], CultureInfo.InvariantCulture);

                            GeneralData gdEntry = new GeneralData();

                            gdEntry.SourceItemCostingCode = SourceItemCostingCode;
                            gdEntry.SourceCostCategoryCode = SourceCostCategoryCode;
                            if (string.IsNullOrEmpty(SourceDocumentEntry))
                                gdEntry.SourceDocumentEntry = 0;
                            else
                                gdEntry.SourceDocumentEntry = Convert.ToInt32(SourceDocumentEntry);

                            gdEntry.TargetItemCostingCode = TargetItemCostingCode;
                            gdEntry.TargetCostCategoryCode = TargetCostCategoryCode;
                            if (string.IsNullOrEmpty(TargetDocumentEntry))
                                gdEntry.TargetDocumentEntry = 0;
                            else
                                gdEntry.TargetDocumentEntry = Convert.ToInt32(TargetDocumentEntry);

                            gdEntry.ItemCode = ItemCode;
                            gdEntry.RevisionCode = RevisionCode;
                            // Treats the default revision flag the same way as the HANA branch:
                            // true only for "Y".
                            gdEntry.IsDefaultRevision = (string.IsNullOrEmpty(IsDefaultRevision)) ? false : (IsDefaultRevision == "Y") ? true : false;
                            gdEntry.ValuationMethod = GetValuationMethod(ValuationMethod);

                            InitialData.Add(gdEntry);

                            countTotal++;

                            // Advances the progress bar every 2500 rows, the same as on HANA.
                            if (countTotal % 2500 == 0)
                                IncreaseProgressBar(progressBar);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the one-letter valuation code to the enum. Any other value, including null or an
        /// empty string, falls to Unknown, so an unexpected code never throws here.
        /// </summary>
        private ValuationMethod GetValuationMethod(string value)
        {
            switch (value)
            {
                case "S":
                    return ValuationMethod.Standard;

                case "A":
                    return ValuationMethod.MovingAverage;

                case "F":
                    return ValuationMethod.Fifo;

                case "B":
                    return ValuationMethod.BatchOrSerialNo;

                default:
                    return ValuationMethod.Unknown;
            }
        }

        /// <summary>
        /// Picks one of four query templates, for each database type, based on two filters. An
        /// ItemGroup of -1 means there is no group filter, and an empty SqlItemProperties means
        /// there is no property filter. The values are put in as given, without quote escaping.
        /// </summary>
        private string GetInitialDataSqlQuery()
        {
            string query = "";

            if (ItemGroup == -1)
            {
                if (String.IsNullOrEmpty(SqlItemProperties))
                {
                    // With neither filter, the item range, DumbItemCode and the two cost
                    // categories fill placeholders {0} to {4}.
                    query = String.Format((DatabaseConnectionType == DatabaseType.SQL) ? MsSqlQueries.GetInitialDataBasedOnTemporaryTable : HanaQueries.GetInitialDataBasedOnTemporaryTable,
                                                        FromItemCode, ToItemCode, DumbItemCode,
                                                        TargetCostCategory, SourceCostCategory);
                }
                else
                {
                    // Adding a property filter places SqlItemProperties at {3}, which pushes the
                    // cost categories to {4} and {5}. The template's placeholders must follow this
                    // order.
                    query = String.Format((DatabaseConnectionType == DatabaseType.SQL) ? MsSqlQueries.GetInitialDataForPropertiesBasedOnTemporaryTable : HanaQueries.GetInitialDataForPropertiesBasedOnTemporaryTable,
                                                        FromItemCode, ToItemCode, DumbItemCode, SqlItemProperties,
                                                        TargetCostCategory, SourceCostCategory);
                }
            }
            else
            {
                if (String.IsNullOrEmpty(SqlItemProperties))
                {
                    // Adding a group filter places ItemGroup at {2}, directly after the item
                    // range, ahead of DumbItemCode.
                    query = String.Format((DatabaseConnectionType == DatabaseType.SQL) ? MsSqlQueries.GetInitialDataForGroupBasedOnTemporaryTable : HanaQueries.GetInitialDataForGroupBasedOnTemporaryTable,
                                                        FromItemCode, ToItemCode, ItemGroup,
                                                        DumbItemCode, TargetCostCategory, SourceCostCategory);
                }
                else
                {
                    // With both filters there are seven arguments, and the property filter sits at
                    // {4} between DumbItemCode and the cost categories.
                    query = String.Format((DatabaseConnectionType == DatabaseType.SQL) ? MsSqlQueries.GetInitialDataForGroupAndPropertiesBasedOnTemporaryTable : HanaQueries.GetInitialDataForGroupAndPropertiesBasedOnTemporaryTable,
                                                        FromItemCode, ToItemCode, ItemGroup,
                                                        DumbItemCode, SqlItemProperties, TargetCostCategory, SourceCostCategory);
                }
            }

            return query;
        }

        /// <summary>
        /// Reads PriceSys from the OADM table. It returns false when there are no rows, when the
        /// value is empty, or when the value is "N", and true for any other value.
        /// </summary>
        private bool CheckItemCostManagedByWarehouses(string Token)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OADM";
            qm.SetSimpleResultFields("PriceSys");

            using (CTRecordset rs = qm.ExecuteSimpleParameters(Token))
            {
                if (rs.RecordCount == 0)
                {
                    return false;
                }
                else
                {
                    string priceSystem = rs.Fields.Item("PriceSys").Value;

                    if (String.IsNullOrEmpty(priceSystem) || priceSystem == "N")
                        return false;
                    else
                        return true;
                }
            }
        }

        public static void SaveRollOverConfiguration(string token, string itemCodeFrom, string itemCodeTo, string itemGroup, string itemProperties, string warehouses, string sourceCostCategory, string targetCostCategory)
        {
            string formatedSQLString;

            // Placeholder {8} puts this prefix before every literal in the statement: N for SQL
            // Server and n for any other database type.
            if (DatabaseType.SQL == ConnectionHolder.DbType)
                formatedSQLString = "N";
            else
                formatedSQLString = "n";

            string updateStatement = "UPDATE \"@CT_PF_CONFIG\" SET \"U_ROItemFrom\" = {8}'{0}', \"U_ROItemTo\" = {8}'{1}', \"U_ROItemGroup\" = {8}'{2}', " +
                                     "\"U_ROItemProperties\" = {8}'{3}', \"U_ROWarehouses\" = {8}'{4}', \"U_ROSourceCostCtg\" = {8}'{5}', " +
                                     "\"U_ROTargetCostCtg\" = {8}'{6}', \"U_ROStartDateTime\" = {8}'{7}', \"U_ROFinished\" = {8}'N' WHERE \"Code\" = {8}'1'";

            // itemProperties is escaped with Replace called on it directly, so it must not be
            // null. warehouses is inserted unchanged, so any quotes it contains must already be
            // doubled. The start time is the local clock in yyyy-MM-dd HH:mm:ss format.
            updateStatement = String.Format(updateStatement, EscapeSqlValue(itemCodeFrom), EscapeSqlValue(itemCodeTo), EscapeSqlValue(itemGroup), itemProperties.Replace("'", "''"),
                                                                warehouses, EscapeSqlValue(sourceCostCategory), EscapeSqlValue(targetCostCategory), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), formatedSQLString);

            var rs = ConnectionHolder.GetCompany(token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset) as SAPbobsCOM.Recordset;
            // The finally block releases the COM recordset even when DoQuery throws.
            try
            {
                rs.DoQuery(updateStatement);
            }
            finally
            {
                Memory.ReleaseComObject(rs);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of prefixed warehouse literals whose quotes are doubled
        /// twice over, so the list can itself sit inside a quoted string. For example, on SQL
        /// Server the list ["01", "", "02"] gives N''01'', N''02''.
        /// </summary>
        public static string GetWarehousesSqlStatement(List<string> warehouses, string token)
        {
            string formatedSQLString;

            if (DatabaseType.SQL == ConnectionHolder.DbType)
                formatedSQLString = "N";
            else
                formatedSQLString = "n";

            // When item costs are not managed by warehouse, the list is ignored and the single
            // entry N''ALL'' (n''ALL'' on HANA) is returned.
            if (!CostingTools.CheckItemCostManagedByWarehouses(token))
                return String.Format("{0}''ALL''", formatedSQLString);
            else
            {

                // addComma is true only until the first warehouse has been written. After that,
                // each further warehouse is preceded by ", ". A list with no non-empty entries
                // returns an empty string.
                bool addComma = true;
                StringBuilder sb = new StringBuilder();

                foreach (string warehouse in warehouses)
                {
                    if (!String.IsNullOrEmpty(warehouse))
                    {
                        // An apostrophe becomes four quotes because the text is unescaped twice.
                        // For example, O'K becomes O''''K, which reads as O''K one level in and as
                        // O'K at the innermost level.
                        string warehouseLiteral = warehouse.Replace("'", "''''");

                        if (addComma)
                        {
                            sb.Append(String.Format("{0}''{1}''", formatedSQLString, warehouseLiteral));
                            addComma = false;
                        }
                        else
                            sb.Append(String.Format(", {0}''{1}''", formatedSQLString, warehouseLiteral));
                    }
                }

                return sb.ToString();
            }
        }
    }
}
