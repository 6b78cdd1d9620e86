/*
 * Checks that each requested item and revision pair exists in the revision table and returns a
 * Result holding one error per pair not found. All rows for the requested item codes are loaded
 * with one query, then each pair is matched in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {

        public static Result ValidateItemAndRevisions(string token, IEnumerable<ItemRevisionInfo> colection)
        {
            // An empty collection returns an empty Result without querying.
            if (!colection.Any()) return new Result();
            var query = new QueryManager();
            query.SimpleTableName = "@CT_PF_IDT1";
            query.SetSimpleResultFields("U_ParentItemCode", "U_Code");
            query.SetSimpleWhereFields("U_ParentItemCode");
            List<ItemRevisionInfo> validItem = new List<ItemRevisionInfo>();
            // Column 0 holds the parent item code and column 1 the revision code.
            using (var rs = query.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(colection.Select(p => p.ItemCode))))
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    validItem.Add(new ItemRevisionInfo(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value, ""));
                    // Without advancing, every iteration would re-read the first row.
                    rs.MoveNext();
                }


            Result result = new Result();
            foreach (var item in colection)
            {
                // Both codes must match, so item A with revision 2 fails when only A with revision
                // 1 is stored.
                if (!validItem.Any(p => 
                    p.ItemCode.Equals(item.ItemCode, System.StringComparison.InvariantCulture) &&
                    p.RevisionCode.Equals(item.RevisionCode, System.StringComparison.InvariantCulture)
                ))
                {
                    // The error text comes from the caller's ErrorMessage for that pair.
                    result.Add(new Error((item.ErrorMessage)));
                }
            }

            return result;
        }
    }
}
