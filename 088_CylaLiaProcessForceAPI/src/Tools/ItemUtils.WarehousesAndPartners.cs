/*
 * Static lookups that read warehouses, items, price lists, business partners, branches and
 * configuration flags from the company database, plus two validators. Most methods set a table
 * name, result fields and where fields on a fresh QueryManager, run it with the token and
 * parameter values, and read either the first row or every row inside a using block that disposes
 * the recordset. Single-value lookups return a fallback (empty string, -1 or "U") instead of
 * throwing when no row matches. The validators first load the existing codes, then add one Error
 * to a Result for each input that is not found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Builds one CodeDescriptionContainer per row from the costing query, pairing WhsCode with
        /// WhsName in recordset order.
        /// </summary>
        public static List<CodeDescriptionContainer> GetNonDropShipWarehouses(string token)
        {
            using (var recordset = new CostingBaseQueries().GetNonDropWarehouses(token))
            {
                var count = recordset.RecordCount;
                if (count == 0)
                {
                    return new List<CodeDescriptionContainer>();
                }

                var result = new List<CodeDescriptionContainer>();

                // The loop runs RecordCount times and calls MoveNext after each row; without
                // MoveNext every entry would repeat the first row.
                for (var i = 0; i < count; i++)
                {
                    result.Add(new CodeDescriptionContainer(recordset.Fields.Item("WhsCode").Value, recordset.Fields.Item("WhsName").Value));
                    recordset.MoveNext();
                }

                return result;
            }
        }

        /// <summary>
        /// Looks up WhsName in OWHS by WhsCode and returns an empty string when no warehouse
        /// matches.
        /// </summary>
        public static string GetWarehouseName(string token, string whsCode)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "OWHS";
            queryManager.SetSimpleResultFields("WhsName");
            queryManager.SetSimpleWhereFields("WhsCode");

            using (var recordset = queryManager.ExecuteSimpleParameters(token, whsCode))
            {
                var count = recordset.RecordCount;
                if (count == 0)
                {
                    return "";
                }

                // Reads the current row without moving, so if several rows matched only the first
                // is returned.
                return recordset.Fields.Item("WhsName").Value;
            }
        }

        /// <summary>
        /// Returns the item's EvalSystem from OITM, or an empty string for an unknown item code.
        /// </summary>
        public static string GetItemEvaluationType(string token, string itemCode)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "OITM";
            queryManager.SetSimpleResultFields("EvalSystem");
            queryManager.SetSimpleWhereFields("ItemCode");

            using (var recordset = queryManager.ExecuteSimpleParameters(token, itemCode))
            {
                if (recordset.RecordCount == 0)
                {
                    return "";
                }

                return recordset.Fields.Item("EvalSystem").Value;
            }
        }

        /// <summary>
        /// Returns the item's InvntryUom from OITM, or an empty string for an unknown item code.
        /// </summary>
        public static string GetItemUoM(string token, string itemCode)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "OITM";
            queryManager.SetSimpleResultFields("InvntryUom");
            queryManager.SetSimpleWhereFields("ItemCode");

            using (var recordset = queryManager.ExecuteSimpleParameters(token, itemCode))
            {
                if (recordset.RecordCount == 0)
                {
                    return "";
                }

                return recordset.Fields.Item("InvntryUom").Value;
            }
        }

        /// <summary>
        /// Returns PrcrmntMtd from OITM, falling back to "U" both when the item is missing and when
        /// the query throws.
        /// </summary>
        public static string GetItemProcurementMethod(string token, string itemCode)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "OITM";
            queryManager.SetSimpleResultFields("PrcrmntMtd");
            queryManager.SetSimpleWhereFields("ItemCode");

            try
            {
                using (var recordset = queryManager.ExecuteSimpleParameters(token, itemCode))
                {
                    if (recordset.RecordCount == 0)
                    {
                        return "U";
                    }

                    return recordset.Fields.Item("PrcrmntMtd").Value;
                }
            }
            catch
            {
                return "U";
            }
        }

        /// <summary>
        /// Collects only the WhsCode column from the costing query for the given item, one string
        /// per row.
        /// </summary>
        public static List<string> GetItemNonDropShipWarehouses(string token, string itemCode)
        {
            using (var recordset = new CostingBaseQueries().GetItemNonDropShipWarehouses(token, itemCode))
            {
                var count = recordset.RecordCount;
                if (count == 0)
                {
                    return new List<string>();
                }

                var result = new List<string>();

                for (var i = 0; i < count; i++)
                {
                    result.Add(recordset.Fields.Item("WhsCode").Value);
                    recordset.MoveNext();
                }

                return result;
            }
        }

        /// <summary>
        /// No where fields are set, so every OPLN row is read and mapped to a code/name pair.
        /// </summary>
        public static List<CodeDescriptionContainer> GetPriceLists(string token)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "OPLN";
            queryManager.SetSimpleResultFields("ListNum", "ListName");

            using (var recordset = queryManager.ExecuteSimpleParameters(token))
            {
                var count = recordset.RecordCount;
                if (recordset.RecordCount == 0)
                {
                    return new List<CodeDescriptionContainer>();
                }

                var result = new List<CodeDescriptionContainer>();
                for (var i = 0; i < count; i++)
                {
                    // ListNum is turned into a string with ToString before it is stored as the
                    // code.
                    result.Add(new CodeDescriptionContainer(recordset.Fields.Item("ListNum").Value.ToString(), recordset.Fields.Item("ListName").Value));
                    recordset.MoveNext();
                }

                return result;
            }
        }

        public static string GetBusinessPartnerName(string token, string bpCode)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "OCRD";
            queryManager.SetSimpleResultFields("CardName");
            queryManager.SetSimpleWhereFields("CardCode");

            using (var recordset = queryManager.ExecuteSimpleParameters(token, bpCode))
            {
                var count = recordset.RecordCount;
                if (count == 0)
                {
                    return "";
                }

                return recordset.Fields.Item("CardName").Value;
            }
        }

        /// <summary>
        /// Reads Code from the first row returned by SystemQueries.GetMorBranch for this DocEntry,
        /// and returns -1 when no row comes back.
        /// </summary>
        public static int GetMorBranchCode(string Token, int DocEntry)
        {
            using (var recordset = SystemQueries.GetMorBranch(Token, DocEntry))
            {
                if (recordset.RecordCount > 0)
                {
                    return recordset.Fields.Item("Code").Value;
                }

                return -1;
            }
        }

        /// <summary>
        /// Uses the same query as GetMorBranchCode but returns the Name column, or string.Empty
        /// when there is no row.
        /// </summary>
        public static string GetMorBranchName(string Token, int DocEntry)
        {
            using (var recordset = SystemQueries.GetMorBranch(Token, DocEntry))
            {
                if (recordset.RecordCount > 0)
                {
                    return recordset.Fields.Item("Name").Value;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Looks up the contact's Name in OCPR by its integer CntctCode, and returns an empty
        /// string when none matches.
        /// </summary>
        public static string GetBusinessPartnerContactName(string token, int contactId)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "OCPR";
            queryManager.SetSimpleResultFields("Name");
            queryManager.SetSimpleWhereFields("CntctCode");

            using (var recordset = queryManager.ExecuteSimpleParameters(token, contactId))
            {
                var count = recordset.RecordCount;
                if (count == 0)
                {
                    return "";
                }

                return recordset.Fields.Item("Name").Value;
            }
        }

        public static bool AutoIssue(string token) => QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_AutoIssue").Equals("Y", StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// Same rule as AutoIssue, applied to the U_AutoReceipt column.
        /// </summary>
        public static bool AutoReceipt(string token) => QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_AutoReceipt").Equals("Y", StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// Returns an empty Result without querying when the list is empty. Otherwise it loads all
        /// warehouse codes from OWHS and checks each requested code with a case-sensitive match.
        /// Example: input {"01","XX"} against stored {"01","02"} gives one translated error for
        /// "XX". A duplicated input code gives duplicated errors.
        /// </summary>
        public static Result ValidateWarehouses(string token, IEnumerable<string> whsList)
        {
            // The sequence is enumerated here and again in the foreach, so a lazily built sequence
            // runs twice.
            if (!whsList.Any()) return new Result();

            var queryManager = new QueryManager();

            queryManager.SimpleTableName = "OWHS";
            queryManager.SetSimpleResultFields("WhsCode");

            var whsExists = new List<string>();

            using (var recordset = queryManager.ExecuteSimpleParameters(token))
            {
                for (var i = 0; i < recordset.RecordCount; i++)
                {
                    // Field index 0 is the only result field, WhsCode.
                    whsExists.Add(recordset.Fields.Item(0).Value);
                    recordset.MoveNext();
                }
            }

            var result = new Result();

            foreach (var item in whsList)
            {
                if (!whsExists.Any(p => p.Equals(item, StringComparison.InvariantCulture)))
                {
                    result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_WhsCodeDoesNotExists", item)));
                }
            }

            return result;
        }

        public static Result ValidateItemAndRevisions(string token, IEnumerable<ItemRevisionInfo> colection)
        {
            if (!colection.Any()) return new Result();

            var queryManager = new QueryManager();

            queryManager.SimpleTableName = "@CT_PF_IDT1";
            queryManager.SetSimpleResultFields("U_ParentItemCode", "U_Code");
            queryManager.SetSimpleWhereFields("U_ParentItemCode");

            var existing = new List<ItemRevisionInfo>();

            // The generated IN statement is passed as the U_ParentItemCode value, so only
            // revisions of the requested items are returned.
            using (var recordset = queryManager.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(colection.Select(p => p.ItemCode))))
            {
                for (var i = 0; i < recordset.RecordCount; i++)
                {
                    // Loaded rows take an empty error message because only their two codes are
                    // used in the comparison below.
                    existing.Add(new ItemRevisionInfo(recordset.Fields.Item(0).Value, recordset.Fields.Item(1).Value, ""));
                    recordset.MoveNext();
                }
            }

            var result = new Result();

            foreach (var item in colection)
            {
                // An input passes only when both the item code and the revision code match the
                // same stored row, each compared case-sensitively.
                if (!existing.Any(p => p.ItemCode.Equals(item.ItemCode, StringComparison.InvariantCulture) && p.RevisionCode.Equals(item.RevisionCode, StringComparison.InvariantCulture)))
                {
                    result.Add(new Error(item.ErrorMessage));
                }
            }

            return result;
        }
    }
}
