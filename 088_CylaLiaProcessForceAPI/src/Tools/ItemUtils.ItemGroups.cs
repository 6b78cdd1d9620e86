/*
 * Reads item-related values through recordsets: it parses a string into a double, looks up one
 * item's group code, and builds code/description lists of item groups and of warehouses. Each
 * lookup disposes its recordset through a using block. The list methods walk rows by RecordCount,
 * calling MoveNext after reading each row. Empty results give 0 or an empty list rather than null.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    using CylaLia.ProcessForce.API.Queries.CostingQueries;
    using PostSharp.Patterns.Diagnostics;

    public partial class ItemUtils : global::CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Returns 0 when the string can't be parsed, because TryParse sets its out value to 0 on
        /// failure and its boolean result is ignored here.
        /// </summary>
        [Log(AttributePriority = -1)]
        public static double GetDoublePrcesision(string strProperty)
        {
            double d;
            try
            {
                d = 0;
                try
                {
                    // InvariantCulture with NumberStyles.Any makes "." the decimal mark and "," a
                    // group separator, so "1,234.5" gives 1234.5, while null or "abc" gives 0.
                    double.TryParse(strProperty, NumberStyles.Any, CultureInfo.InvariantCulture, out d);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message, ex);
                }
                return d;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Returns the ItmsGrpCod of the OITM row whose ItemCode matches itemCode, or 0 when no row
        /// matches, so callers can't tell a missing item from a group coded 0.
        /// </summary>
        public static int GetItemGroupCode(string token, string itemCode)
        {
            QueryManager qm;
            CTRecordset rst;
            int res;
            try
            {
                qm = new QueryManager();
                qm.SimpleTableName = "OITM";
                qm.SetSimpleResultFields(new string[] { "ItmsGrpCod" });
                qm.SetSimpleWhereFields(new string[] { "ItemCode" });
                using (rst = qm.ExecuteSimpleParameters(token, itemCode))
                {
                    if (rst.RecordCount == 0)
                    {
                        res = 0;
                        return res;
                    }
                    // The direct cast needs the field value to be a boxed int; any other boxed
                    // type throws InvalidCastException.
                    res = (int)rst.Fields.Item("ItmsGrpCod").Value;
                    return res;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lists every OITB row as a code/name pair, with the code converted to a string and the
        /// name passed through as read.
        /// </summary>
        public static List<CodeDescriptionContainer> GetItemGroups(string token)
        {
            QueryManager qm;
            CTRecordset rst;
            int i;
            int cnt;
            List<CodeDescriptionContainer> rows;

            try
            {
                qm = new QueryManager();
                qm.SimpleTableName = "OITB";
                qm.SetSimpleResultFields(new string[] { "ItmsGrpCod", "ItmsGrpNam" });
                using (rst = qm.ExecuteSimpleParameters(token))
                {
                    cnt = rst.RecordCount;
                    if (cnt == 0)
                    {
                        return new List<CodeDescriptionContainer>();
                    }
                    else
                    {
                        rows = new List<CodeDescriptionContainer>();
                        // The loop trusts RecordCount and reads the current row before MoveNext,
                        // so with 3 records it reads rows one, two and three in order.
                        for (i = 0; i < cnt; i++)
                        {
                            rows.Add(new CodeDescriptionContainer(rst.Fields.Item("ItmsGrpCod").Value.ToString(), rst.Fields.Item("ItmsGrpNam").Value));
                            rst.MoveNext();
                        }

                        return rows;
                    }
                }
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Uses the same row walk as GetItemGroups, but the rows come from
        /// CostingBaseQueries.GetNonDropWarehouses, and WhsCode is passed as read without ToString.
        /// </summary>
        [Log(AttributePriority = -1)]
        public static List<CodeDescriptionContainer> GetNonDropShipWarehouses(string token)
        {
            CTRecordset rst;
            int cnt;
            List<CodeDescriptionContainer> rows;
            int i;

            try
            {
                using (rst = new CostingBaseQueries().GetNonDropWarehouses(token))
                {
                    cnt = rst.RecordCount;
                    if (cnt == 0)
                    {
                        return new List<CodeDescriptionContainer>();
                    }
                    else
                    {
                        rows = new List<CodeDescriptionContainer>();
                        for (i = 0; i < cnt; i++)
                        {
                            rows.Add(new CodeDescriptionContainer(rst.Fields.Item("WhsCode").Value, rst.Fields.Item("WhsName").Value));
                            rst.MoveNext();
                        }
                        return rows;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
