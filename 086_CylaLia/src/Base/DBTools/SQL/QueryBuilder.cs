/*
 * Builds pieces of SQL text that callers splice into larger SELECT statements. These pieces are
 * select-list items, OR-joined WHERE text from ISQLCondition objects, NOT IN and IN lists, an
 * ORDER BY chosen from configuration, and optional AND filters driven by boolean settings. Every
 * method is static and returns a string, and empty input mostly yields "" so the result can be
 * appended without checks. Column names go inside double quotes after EscapeIdentifier, text
 * values go inside single quotes with their quotes doubled, and table aliases are inserted as
 * given. The isHana flag switches string concatenation between || and +.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.Dimensions;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using CylaLia.Base.DBTools.SQL;
using System;
using System.Net.Http.Headers;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.Base.Tools;
using CylaLia.Tools.SQL;

namespace CylaLia.Base.DBTools.SQL
{
    public  class QueryBuilder
    {
        /// <summary>
        /// Doubles each double quote so the name can sit inside "..."; for example a"b becomes
        /// a""b, and null stays null.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name?.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Doubles each single quote for use inside '...' literals, so it's becomes it''s; null
        /// stays null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns one select-list item aliased ExtraField that joins the given columns as
        /// comma-separated text. columns must not be null, and an empty array yields a constant ''.
        /// For ["A","B"], isHana true and tableId T0 the result is (COALESCE(CAST(T0."A" AS
        /// NVARCHAR(4000)), '') || ',' || COALESCE(CAST(T0."B" AS NVARCHAR(4000)), '')) AS
        /// "ExtraField".
        /// </summary>
        public static string ExtraFieldQuery(string[] columns, bool isHana, string tableId)
        {
            var query = new StringBuilder();
            if (columns.Length > 0)
            {
                if (columns.Length == 1)
                {
                    query.AppendFormat("COALESCE(CAST({1}.\"{0}\" AS NVARCHAR(4000)), '') AS \"ExtraField\" ", EscapeIdentifier(columns[0]), tableId);
                }
                else
                {
                    query.Append("(");
                    for (int i = 0; i < columns.Length; i++)
                    {
                        // COALESCE makes a NULL column contribute '' instead of turning the whole
                        // concatenated expression NULL.
                        query.AppendFormat("COALESCE(CAST({1}.\"{0}\" AS NVARCHAR(4000)), '')", EscapeIdentifier(columns[i]), tableId);
                        if (i < columns.Length - 1)
                        {
                            // The separator goes only between items, never after the last one.
                            query.Append(isHana ? " || ',' || " : " + ',' + ");
                        }
                    }
                    query.Append(") AS \"ExtraField\" ");
                }
            }
            else
            {
                query.Append(" '' AS \"ExtraField\" ");
            }
            return query.ToString();
        }
        /// <summary>
        /// Joins the SQL of every condition with OR and skips conditions whose GetSQL returns null
        /// or empty text, so "(A)", "" and "(B)" give "(A) OR (B)". With no usable condition the
        /// result is "". The joined text has no outer parentheses, so how it binds next to an AND
        /// depends on the caller.
        /// </summary>
        public static string BuildWhereQuery(params ISQLCondition[] conditions)
        {
            var query = new StringBuilder();
            if (conditions.Length > 0)
            {
                for (int i = 0; i < conditions.Length; i++)
                {
                    var condition = conditions[i];

                    var sqlCondition = condition.GetSQL();
                    if (!string.IsNullOrEmpty(sqlCondition))
                    {
                        // The OR is written only once something is already present, so skipped
                        // conditions leave no leading or doubled OR.
                        if (query.Length > 0)
                        {
                            query.Append(" OR ");
                        }
                        query.Append(sqlCondition);
                    }
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Builds " col NOT IN (...) " with a space on both sides, and returns "" for a null or
        /// empty list. With useQuotes each value is quoted and its single quotes are doubled, so
        /// ["A","O'B"] gives ('A', 'O''B'). Without useQuotes the values are written as they are.
        /// </summary>
        public static string BuildNotInQuery(string columnName, List<string> values, bool useQuotes = false)
        {
            if (values == null || values.Count == 0) return "";
            var query = new StringBuilder();
            query.AppendFormat(" {0} NOT IN (", columnName);
            for (int i = 0; i < values.Count; i++)
            {
                if (useQuotes)
                {
                    query.AppendFormat("'{0}'", values[i]?.Replace("'", "''"));
                }
                else
                {
                    query.Append(values[i]);
                }
                if (i < values.Count - 1)
                {
                    query.Append(", ");
                }
            }
            query.Append(") ");
            return query.ToString();
        }
        /// <summary>
        /// Returns a parenthesised, comma-separated list of quoted values for an IN clause, such as
        /// ('a', 'b''c') for ["a","b'c"]. A null or empty list gives '' instead, a single
        /// empty-string literal, and a null element also becomes ''.
        /// </summary>
        public static string PrepatingInQuery(List<string> values)
        {
            if (values == null || values.Count == 0) return "''";
            var query = new StringBuilder();
            query.AppendFormat("(");
            for (int i = 0; i < values.Count; i++)
            {
                query.AppendFormat("'{0}'", values[i]?.Replace("'", "''"));
                if (i < values.Count - 1)
                {
                    query.Append(", ");
                }
            }
            query.Append(") ");
            return query.ToString();
        }
        public static string DocumentsOrderByQuery(CylaLia.Connection.WMSConnection conn, string configKey, string tablePrefix = "")
        {
            // The sort order is read as a BaseDocumentSortOrder from this connection's custom
            // configuration under configKey.
            var sortConfigString = Base.CustomConfig.CustomConfigurationManager.GetReader(conn).ReadEnumValue<BaseDocumentSortOrder>(configKey);

            switch (sortConfigString)
            {
                // With tablePrefix T0 this yields " ORDER BY T0."DocDate" DESC"; with no prefix
                // the column is unqualified.
                case BaseDocumentSortOrder.CreationDateDesc:
                    return $@" ORDER BY {(string.IsNullOrEmpty(tablePrefix) ? $"\"{"DocDate"}\"" : $"{tablePrefix}.\"{"DocDate"}\"")} DESC";
                case BaseDocumentSortOrder.CreationDateAsc:
                    return $@" ORDER BY {(string.IsNullOrEmpty(tablePrefix) ? $"\"{"DocDate"}\"" : $"{tablePrefix}.\"{"DocDate"}\"")} ASC";
                case BaseDocumentSortOrder.DueDateAsc:
                    return $@" ORDER BY {(string.IsNullOrEmpty(tablePrefix) ? $"\"{"DocDueDate"}\"" : $"{tablePrefix}.\"{"DocDueDate"}\"")} ASC";
                case BaseDocumentSortOrder.DueDateDesc:
                    return $@" ORDER BY {(string.IsNullOrEmpty(tablePrefix) ? $"\"{"DocDueDate"}\"" : $"{tablePrefix}.\"{"DocDueDate"}\"")} DESC";
                // None, and any value without its own case, adds no ORDER BY at all.
                case BaseDocumentSortOrder.None:
                    return $@"";
                default:
                    return $@"";
            }
        }

        /// <summary>
        /// Each column is written with a leading comma, so the result extends an existing select
        /// list. For ["A","B"] and tableId T1 it is , T1."A", T1."B"; null or empty columns give
        /// "".
        /// </summary>
        public static string FieldsRawQuery(string[] columns, string tableId)
        {
            var query = new StringBuilder();
            if (columns != null && columns.Length > 0)
            {
                for (int i = 0; i < columns.Length; i++)
                {
                    if (string.IsNullOrEmpty(tableId))
                    {
                        query.AppendFormat(", \"{0}\"", EscapeIdentifier(columns[i]));
                    }
                    else
                    {
                        query.AppendFormat(", {1}.\"{0}\"", EscapeIdentifier(columns[i]), tableId);
                    }
                }
            }
            else
            {
                query.Append("");
            }
            return query.ToString();
        }

        /// <summary>
        /// Builds a SQL-safe concatenated list of dynamic field values from SQLFieldInfo.
        /// </summary>
        /// <param name="columns">The SQLFieldInfo array containing labels and column names.</param>
        /// <param name="tableId">Table alias prefix (e.g., "T0"). Can be empty.</param>
        /// <param name="isHana">Flag indicating if this is a HANA database.</param>
        /// <returns>SQL fragment to include in a SELECT clause.</returns>
        public static string FieldsRawQuery(SQLFieldInfo[] columns, string tableId, bool isHana)
        {
            var query = new StringBuilder();
            string concatOperator = isHana ? "||" : "+"; // HANA uses || for string concatenation

            if (columns != null && columns.Length > 0)
            {
                for (int i = 0; i < columns.Length; i++)
                {
                    // Entries with no Name are skipped, so they emit nothing.
                    if (string.IsNullOrEmpty(columns[i].Name)) continue;

                    string columnName = EscapeIdentifier(columns[i].Name);
                    string columnExpr = string.IsNullOrEmpty(tableId)
                        ? $"\"{columnName}\""
                        : $"{tableId}.\"{columnName}\"";

                    // Wrap the value in COALESCE and cast to NVARCHAR to ensure a string type for concatenation
                    if (!string.IsNullOrEmpty(columns[i].Label))
                    {
                         // Label is used twice: escaped as a literal for the text prefix and as an
                         // identifier for the alias. For Label Qty, Name Quantity and tableId T0
                         // on HANA this gives , ('Qty: ' || COALESCE(CAST(T0."Quantity" AS
                         // NVARCHAR(4000)), '')) AS "Qty".
                         query.AppendFormat(", ('{0}: ' {1} COALESCE(CAST({2} AS NVARCHAR(4000)), '')) AS \"{3}\"", EscapeLiteral(columns[i].Label), concatOperator, columnExpr, EscapeIdentifier(columns[i].Label));
                     }
                    else
                    {
                        // If no label, just select the raw column
                        query.AppendFormat(", {0}", columnExpr);
                    }
                }
            }
            else
            {
                query.Append("");
            }

            return query.ToString();
        }







        /// <summary>
        /// When the PickReceiptShowOnlyPickedItems setting is true, returns an AND filter keeping
        /// rows with U_PickedQty above zero, and "" otherwise. The leading AND means the result
        /// must follow an existing WHERE condition.
        /// </summary>
        public static string PFPickReceiptShowOnlyPickedItems(CylaLia.Connection.WMSConnection conn, string tablePrefix = "")
        {
            var showOnlyPicked = Base.CustomConfig.CustomConfigurationManager.GetReader(conn).ReadBoolValue("PickReceiptShowOnlyPickedItems");
            if (showOnlyPicked)
            {
                return string.Format(" AND {0}", (string.IsNullOrEmpty(tablePrefix) ? $"\"{"U_PickedQty"}\" > 0 " : $"{tablePrefix}.\"{"U_PickedQty"}\" > 0 "));
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Same pattern as the method above, driven by the PFPickReceiptShowOnlyFinalGoodItem
        /// setting and filtering on U_BaseRef equal to N'HR'.
        /// </summary>
        public static string PFPickReceiptShowOnlyFinalGoodItem(CylaLia.Connection.WMSConnection conn, string tablePrefix = "")
        {
            var showOnlyFinalGood = Base.CustomConfig.CustomConfigurationManager.GetReader(conn).ReadBoolValue("PFPickReceiptShowOnlyFinalGoodItem");
            if (showOnlyFinalGood)
            {
                return string.Format(" AND {0}", (string.IsNullOrEmpty(tablePrefix) ? $"\"{"U_BaseRef"}\" = N'HR' " : $"{tablePrefix}.\"{"U_BaseRef"}\" = N'HR' "));
            }
            else
            {
                return "";
            }
        }
    }
}
