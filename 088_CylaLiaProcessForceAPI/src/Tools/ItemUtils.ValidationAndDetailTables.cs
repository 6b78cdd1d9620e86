/*
 * Checks lists of distribution rule, resource and operation codes against their tables, and looks
 * up single values from several item detail tables. Each validator skips the database for empty
 * input, fetches the matching codes with one query built from the distinct inputs, and then checks
 * every input code against that list, adding a translated error for each miss. Each lookup builds
 * its own QueryManager, sets the table and the result and filter fields, runs the query with the
 * filter values in that order, and returns "" when no row matches. No state is shared between
 * calls.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Returns an empty Result when every code exists. For input ["A","B","B"] where only "A"
        /// is in the table, two errors for "B" are added, because the check loops over the original
        /// list and not the distinct one. The sequence is enumerated three times (Any, Distinct,
        /// foreach), so a lazily computed sequence is evaluated each time.
        /// </summary>
        public static Result ValidateDistributionRules(string token, IEnumerable<string> distrulesList)
        {
            // An empty list returns at once with no errors and no query. The IN filter would have
            // no values to hold.
            if (!distrulesList.Any())
                return new Result();

            // A new manager per call keeps the table and field settings from leaking between
            // queries.
            var manager = new QueryManager();

            manager.SimpleTableName = "OOCR";
            // Only the OcrCode column is read, so Fields.Item(0) below is that code.
            manager.SetSimpleResultFields("OcrCode");

            var existingDistrules = new List<string>();

            // Duplicates are removed before the filter is built, so each code appears once in it.
            // The using block disposes the recordset even if reading a row throws.
            using (var recordSet = manager.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(distrulesList.Distinct())))
            {
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    // The current row is read before MoveNext, so the first row is not skipped and
                    // exactly RecordCount rows are collected.
                    existingDistrules.Add(recordSet.Fields.Item(0).Value);
                    recordSet.MoveNext();
                }
            }

            var result = new Result();
            foreach (var distrule in distrulesList)
            {
                // The match is case-sensitive under the invariant culture, so "ab" does not match
                // a stored "AB" and gets an error.
                if (!existingDistrules.Any(p => p.Equals(distrule, System.StringComparison.InvariantCulture)))
                {
                    // The missing code is passed into the translated message so each error names
                    // its own code.
                    result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_DistributionRuleDoesNotExists", distrule)));
                }
            }


            return result;
        }

        /// <summary>
        /// Same flow as ValidateDistributionRules, run against the resource table's U_RscCode
        /// column. Duplicate missing codes give one error per occurrence.
        /// </summary>
        public static Result ValidateResources(string token, IEnumerable<string> resources)
        {
            // An empty list returns with no errors and no query.
            if (!resources.Any())
                return new Result();

            var manager = new QueryManager();
            manager.SimpleTableName = "@CT_PF_ORSC";
            manager.SetSimpleResultFields("U_RscCode");

            var existingRes = new List<string>();

            // The distinct resource codes form the filter. Only codes that exist come back.
            using (var recordSet = manager.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(resources.Distinct())))
            {
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    existingRes.Add(recordSet.Fields.Item(0).Value);
                    recordSet.MoveNext();
                }
            }

            var result = new Result();
            foreach (var res in resources)
            {
                // Case-sensitive invariant-culture comparison, as in the distribution rule check.
                if (!existingRes.Any(p => p.Equals(res, System.StringComparison.InvariantCulture)))
                {
                    result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ResourceDoesNotExists", res)));
                }
            }


            return result;
        }
        /// <summary>
        /// Same flow again for operations, checked against U_OprCode. Every input code that is
        /// absent from the returned rows adds one CT_PF_OperationDoesNotExists error.
        /// </summary>
        public static Result ValidateOperations(string token, IEnumerable<string> operations)
        {
            // An empty list skips the database and returns an empty Result.
            if (!operations.Any())
                return new Result();

            var manager = new QueryManager();

            manager.SimpleTableName = "@CT_PF_OOPR";
            manager.SetSimpleResultFields("U_OprCode");

            var existingOpr = new List<string>();

            // One query for all distinct operation codes, read row by row into existingOpr.
            using (var recordSet = manager.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(operations.Distinct())))
            {
                for (int i = 0; i < recordSet.RecordCount; i++)
                {
                    existingOpr.Add(recordSet.Fields.Item(0).Value);
                    recordSet.MoveNext();
                }
            }

            var result = new Result();
            foreach (var res in operations)
            {
                // Comparison is case-sensitive, so a code differing only in case counts as
                // missing.
                if (!existingOpr.Any(p => p.Equals(res, System.StringComparison.InvariantCulture)))
                {
                    result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_OperationDoesNotExists", res)));
                }
            }


            return result;
        }

        public partial class Maintanance
        {
            /// <summary>
            /// Filters the table's Code column by the given code and returns the Name of the first
            /// matching row, or "" when none match. A caller therefore cannot tell a missing code
            /// from a stored empty name.
            /// </summary>
            public static string GetDownTimeReasonName(string token, string code)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_ODTRS";
                manager.SetSimpleResultFields("Name");
                manager.SetSimpleWhereFields("Code");

                // The parameter array is matched in order to the filter fields set above, here
                // only Code.
                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]
                {
                code
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        // An empty string stands for "not found" rather than null or an exception.
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }
        }

        public partial class ItemDetails
        {
            /// <summary>
            /// Returns the U_Code of the revision row whose U_ParentItemCode equals itemCode and
            /// whose U_Default is "Y". A null or empty item code returns "" without querying. If
            /// several rows are flagged as default, the first row returned is used.
            /// </summary>
            public static string GetItemDefaultRevisionCode(string token, string itemCode)
            {
                if (string.IsNullOrEmpty(itemCode))
                {
                    return "";
                }
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_IDT1";
                manager.SetSimpleResultFields("U_Code");
                // The two filter fields pair in order with the two values below: itemCode, then
                // "Y".
                manager.SetSimpleWhereFields("U_ParentItemCode", "U_Default");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]
                {
                itemCode,
                "Y"
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    // The column is read by name here, not by index as in the other lookups.
                    return recordset.Fields.Item("U_Code").Value;
                }
            }

            /// <summary>
            /// Reads U_Yield for the item and treats a NaN or zero result as 100. For example, a
            /// stored 95 returns 95 and a stored 0 returns 100, so callers never receive zero or
            /// NaN from this method.
            /// </summary>
            public static double GetItemDefauldYield(string tokn, string ItemCode)
            {
                double yield = QueryManager.ExecuteSimpleQuery<double>(tokn, "@CT_PF_OIDT", "U_Yield", "U_ItemCode", ItemCode);
                if (double.IsNaN(yield) || yield == 0)
                {
                    return 100;
                }
                else return yield;
            }
            /// <summary>
            /// Returns true only when U_IgnoreYield is "Y" in either case, so "y" and "Y" both give
            /// true. Null, empty or any other value gives false.
            /// </summary>
            public static bool IgnoreYieldForItem(string tokn, string ItemCode)
            {
                string ignoreYield = QueryManager.ExecuteSimpleQuery<string>(tokn, "@CT_PF_OIDT", "U_IgnoreYield", "U_ItemCode", ItemCode);
                // The guard avoids calling Equals on a null value.
                if (string.IsNullOrEmpty(ignoreYield))
                    return false;
                return ignoreYield.Equals("Y",System.StringComparison.InvariantCultureIgnoreCase);
            }
            /// <summary>
            /// Maps a U_TxtCode to that row's Code column, or "" when nothing matches.
            /// GetItemTextName uses the same filter but returns U_TxtName.
            /// </summary>
            public static string GetItemTextTableCode(string token, string code)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OITX";
                manager.SetSimpleResultFields("Code");
                manager.SetSimpleWhereFields("U_TxtCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                code
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }
            /// <summary>
            /// Same filter on U_TxtCode as GetItemTextTableCode, returning the U_TxtName column of
            /// the first match or "".
            /// </summary>
            public static string GetItemTextName(string token, string code)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OITX";
                manager.SetSimpleResultFields("U_TxtName");
                manager.SetSimpleWhereFields("U_TxtCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                code
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Maps a U_ClsCode to the row's Code column. The paired GetItemClassificationName
            /// returns U_ClsName for the same filter.
            /// </summary>
            public static string GetItemClassificationTableCode(string token, string code)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OICL";
                manager.SetSimpleResultFields("Code");
                manager.SetSimpleWhereFields("U_ClsCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                code
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }
            /// <summary>
            /// Returns U_ClsName for the first row whose U_ClsCode matches, or "" when none do.
            /// </summary>
            public static string GetItemClassificationName(string token, string code)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OICL";
                manager.SetSimpleResultFields("U_ClsName");
                manager.SetSimpleWhereFields("U_ClsCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                code
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Maps a U_GrpCode to the row's Code column in the group table, or "".
            /// </summary>
            public static string GetItemGroupTableCode(string token, string code)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OIGR";
                manager.SetSimpleResultFields("Code");
                manager.SetSimpleWhereFields("U_GrpCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                code
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Returns U_GrpName for the first row whose U_GrpCode matches, or "".
            /// </summary>
            public static string GetItemGroupName(string token, string code)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OIGR";
                manager.SetSimpleResultFields("U_GrpName");
                manager.SetSimpleWhereFields("U_GrpCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                code
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Maps a U_PhCode to the row's Code column, or "" when nothing matches.
            /// </summary>
            public static string GetItemPhraseTableCode(string token, string code)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OIPH";
                manager.SetSimpleResultFields("Code");
                manager.SetSimpleWhereFields("U_PhCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                code
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }
            /// <summary>
            /// Returns U_PhName for the first row whose U_PhCode matches, or "".
            /// </summary>
            public static string GetItemPhraseName(string token, string code)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OIPH";
                manager.SetSimpleResultFields("U_PhName");
                manager.SetSimpleWhereFields("U_PhCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                code
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }


            /// <summary>
            /// Filters the classification group table on U_GrpCode and returns the Code column. The
            /// table differs from GetItemGroupTableCode even though the filter column has the same
            /// name.
            /// </summary>
            public static string GetItemClassificationGroupTableCode(string token, string groupCode)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OICG";
                manager.SetSimpleResultFields("Code");
                manager.SetSimpleWhereFields("U_GrpCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                groupCode
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }
            /// <summary>
            /// Returns U_GrpName from the classification group table for the first match, or "".
            /// </summary>
            public static string GetItemClassificationGroupName(string token, string groupCode)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OICG";
                manager.SetSimpleResultFields("U_GrpName");
                manager.SetSimpleWhereFields("U_GrpCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                groupCode
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }
            /// <summary>
            /// Filters its own table on U_GrpCode and returns the Code column of the first match,
            /// or "".
            /// </summary>
            public static string GetItemGroupGroupTableCode(string token, string groupCode)
            {
                QueryManager manager = new QueryManager();

                manager.SimpleTableName = "@CT_PF_OIGG";
                manager.SetSimpleResultFields("Code");
                manager.SetSimpleWhereFields("U_GrpCode");

                using (CTRecordset recordset = manager.ExecuteSimpleParameters(token, new object[]{
                groupCode
                }))
                {
                    int Count = recordset.RecordCount;
                    if (Count == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item(0).Value;
                }
            }
        }

    }
}
