/*
 * Answers item questions from the database using the caller's token: whether OITM flags an item as
 * a purchase item, whether an @CT_PF_OBOM row exists for an item and revision, and which revisions
 * of an item appear in @CT_PF_OBOM or four other @CT_PF_BOM tables. Each query method builds a
 * QueryManager, runs it, reads the result and disposes it in a finally block, so the result is
 * released even if reading throws. IsRevisionUsedInBOM is built on GetUsedRevisionsInBOM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public static new bool IsurchaseItem(string Token, string ItemCode)
        {
            QueryManager queryM = new QueryManager();
            queryM.SimpleTableName = "OITM";
            queryM.SetSimpleWhereFields("ItemCode");
            queryM.SetSimpleResultFields("PrchseItem");

            var ds = queryM.ExecuteSimpleParameters(Token, ItemCode);
            try
            {
                // Only the exact value "Y" in the first result field counts as true; any other
                // value gives false.
                return ds.Fields.Item(0).Value == "Y" ? true : false;
            }
            finally
            {
                ds.Dispose();
            }
        }

        public static bool IsBom(string token, string Itemcode, string Revision)
        {
            QueryManager queryM = new QueryManager();
            queryM.SimpleTableName = "@CT_PF_OBOM";
            queryM.SetSimpleResultFields("Code");
            queryM.SetSimpleWhereFields("U_ItemCode", "U_Revision");

            var ds = queryM.ExecuteSimpleParameters(token, Itemcode, Revision);
            try
            {
                // Any matching header row means the item and revision form a BOM; the returned
                // Code value is not read.
                if (ds.RecordCount > 0)
                    return true;
                else return false;
            }
            finally
            {
                ds.Dispose();
            }
        }

        public static bool IsRevisionUsedInBOM(string token, string Itemcode, string Revision)
        {

            // The match is an exact string comparison against the revisions found for the item.
            return GetUsedRevisionsInBOM(token, Itemcode).Contains(Revision);
        }

        public static List<string> GetUsedRevisionsInBOM(string token, string itemcode)
        {
            List<string> lst = new List<string>();

            // A null or empty item code returns an empty list without querying, so
            // IsRevisionUsedInBOM then gives false.
            if (string.IsNullOrEmpty(itemcode))

                return lst;
            // UNION removes revisions repeated across the five tables, and the outer filter drops
            // empty revisions.
            string cmd = @"select distinct ""U_Revision"" ""Revision"" from (
                                        select distinct ""U_Revision"" from ""@CT_PF_OBOM"" where ""U_ItemCode"" = @ItemCode
                                        union
                                        select distinct ""U_Revision"" from ""@CT_PF_BOM1"" where ""U_ItemCode"" = @ItemCode
                                        union
                                        select distinct ""U_Revision"" from ""@CT_PF_BOM4"" where ""U_ItemCode"" = @ItemCode
                                        union
                                        select distinct ""U_Revision"" from ""@CT_PF_BOM3"" where ""U_ItemCode"" = @ItemCode
                                        union
                                        select distinct ""U_Revision"" from ""@CT_PF_BOM5"" where ""U_ItemCode"" = @ItemCode
                                ) q where ""U_Revision"" <> N''";
            var qm = new QueryManager() { CommandText = cmd };
            qm.AddParameter("ItemCode", itemcode);

            var resRst = qm.Execute(token);
            try
            {
                var cnt = resRst.RecordCount;
                if (cnt == 0) return lst;

                for (int i = 0; i < cnt; i++)
                {
                    lst.Add(resRst.Fields.Item("Revision").Value);
                    // The cursor must move after each read, or every entry would repeat the first
                    // row.
                    resRst.MoveNext();
                }
                return lst;
            }
            finally
            {
                resRst.Dispose();
            }
        }
    }
}
