/*
 * Walks a parent-child hierarchy of rows in @CT_PF_OMOR, linked through U_ParentMorDocEntry. It
 * can check whether an entry has children, collect an entry with all its descendants, or climb
 * parent links to the top entry. Each method runs a single-table QueryManager lookup with the
 * caller's token.
 */
using CylaLia.Core.DI.Database;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            public static bool ContainsChildMors(string token, int DocEntry)
            {
                QueryManager query = new QueryManager();
                query.SimpleTableName = "@CT_PF_OMOR";
                query.SetSimpleWhereFields("U_ParentMorDocEntry");
                query.SetSimpleResultFields("DocEntry");
                // Returns true when at least one row names DocEntry as its parent. Only direct
                // children are checked.
                using (var cresord = query.ExecuteSimpleParameters(token, DocEntry))
                    return cresord.RecordCount != 0;
            }

            public static List<int> GetChildMors(string token, int DocEntry)
            {
                List<int> mordocentries = new List<int>();
                // The starting entry goes in first, so the result is never empty. For example,
                // entry 5 with child 7, whose child is 9, yields [5, 7, 9].
                mordocentries.Add(DocEntry);

                QueryManager query = new QueryManager();
                query.SimpleTableName = "@CT_PF_OMOR";
                query.SetSimpleWhereFields("U_ParentMorDocEntry");
                query.SetSimpleResultFields("DocEntry");

                using (var cresord = query.ExecuteSimpleParameters(token, DocEntry))
                {
                    for (int i = 0; i < cresord.RecordCount; i++)
                    {
                        int mordocentry = cresord.Fields.Item(0).Value;
                        // Recursing before MoveNext puts each child's whole subtree right after
                        // it, which gives depth-first order.
                        mordocentries.AddRange(GetChildMors(token, mordocentry));
                        cresord.MoveNext();
                    }
                }
                return mordocentries;
            }

            /// <summary>
            /// Gets the parent Mor of SemiFinisied Mors, returns the same doentry if it is already the parent.
            /// </summary>
            public static int GetFirstMor(string token, int docentry)
            {
                QueryManager query = new QueryManager();
                query.SimpleTableName = "@CT_PF_OMOR";
                query.SetSimpleWhereFields("DocEntry");
                query.SetSimpleResultFields("DocEntry", "U_ParentMorDocEntry");
                using (CTRecordset record = query.ExecuteSimpleParameters(token, docentry))
                {
                    dynamic parentmor = record.Fields.Item("U_ParentMorDocEntry").Value;
                    dynamic docentrymor = record.Fields.Item("DocEntry").Value;
                    // A parent value above zero means another level exists, so the climb repeats
                    // from that parent. Zero or less marks the top.
                    if (parentmor > 0)
                        return GetFirstMor(token, parentmor);
                    else return docentrymor;
                }
            }
        }
    }
}
