/*
 * Checks the item revisions listed for a bill of materials or a manufacturing order against
 * revision rows read from a database table. Both public validators fetch every revision of the
 * requested item codes in one query through GetItemRevisionInfos. They then match each requested
 * pair by item code and revision code. Problems are collected as translated errors in a Result
 * rather than thrown. The two validators differ in when an obsolete revision counts as an error,
 * and in whether the final good's phase-out status is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.Exceptions;
    using CylaLia.Core.Translations;
    using CylaLia.ProcessForce.API.Documents.ItemDetails;
    using PostSharp.Patterns.Diagnostics;

    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Obsolete component revisions are always reported here, and when Add is true the final
        /// good's revision is also rejected if its status is BeingPhrasedOut.
        /// </summary>
        [Log(AttributeExclude = false)]
        public static Result ValidateItemAndRevisionsForBom(string token, ItemRevisionInfo[] colection, string finalGoodItemCOde, string FinalGoodRevision, bool Add)
        {
            try
            {
                var finalGoodItemCOdeTmp = finalGoodItemCOde;
                var FinalGoodRevisionTmp = FinalGoodRevision;

                // An empty collection returns an empty Result without running the query.
                if (!colection.Any())
                {
                    return new Result();
                }

                var result = new Result();
                var items = GetItemRevisionInfos(token, colection);

                foreach (var item in colection)
                {
                    // The comparison is case-sensitive on both codes, and if several rows share
                    // the same pair, the first one read wins.
                    var info = items.FirstOrDefault(p => p.ItemCode.Equals(item.ItemCode, StringComparison.InvariantCulture)
                        && p.RevisionCode.Equals(item.RevisionCode, StringComparison.InvariantCulture));

                    if (info == null)
                    {
                        // A pair with no matching row reports the message carried by the requested
                        // item itself, and its status is not checked.
                        result.Add(new Error(item.ErrorMessage));
                        continue;
                    }

                    if (info.Status == RevisionStatus.Obsolete)
                    {
                        result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_RevisionIsObsolete", item.ItemCode, item.RevisionCode)));
                    }
                }

                if (Add)
                {
                    // The final good is found only if its item code also appears in the
                    // collection, because only those items were queried. For example, with
                    // components A and B and final good C, finalGoodInfo is null and no error is
                    // added.
                    var finalGoodInfo = items.FirstOrDefault(p => p.ItemCode.Equals(finalGoodItemCOdeTmp, StringComparison.InvariantCulture) && p.RevisionCode.Equals(FinalGoodRevisionTmp, StringComparison.InvariantCulture));

                    if (finalGoodInfo != null && finalGoodInfo.Status == RevisionStatus.BeingPhrasedOut)
                    {
                        result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_RevisionIsbeingPhaseOut", finalGoodInfo.ItemCode, finalGoodInfo.RevisionCode)));
                    }
                }


                return result;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Missing revisions are always errors here, but an obsolete revision is reported only when
        /// Add is true.
        /// </summary>
        [Log(AttributeExclude = false)]
        public static Result ValidateItemAndRevisionsForMOR(string token, ItemRevisionInfo[] colection, string finalGoodItemCOde, string FinalGoodRevision, bool Add)
        {
            try
            {
                if (!colection.Any())
                {
                    return new Result();
                }

                var result = new Result();
                var items = GetItemRevisionInfos(token, colection);
                foreach (var item in colection)
                {
                    var info = items.FirstOrDefault(p => p.ItemCode.Equals(item.ItemCode, StringComparison.InvariantCulture)
                        && p.RevisionCode.Equals(item.RevisionCode, StringComparison.InvariantCulture));

                    if (info == null)
                    {
                        result.Add(new Error(item.ErrorMessage));
                        continue;
                    }

                    if (Add && info.Status == RevisionStatus.Obsolete)
                    {
                        result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_RevisionIsObsolete", item.ItemCode, item.RevisionCode)));
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Fields are read by position in the order passed to SetSimpleResultFields: parent item
        /// code, revision code, status, valid-from and valid-to. The third constructor argument is
        /// always an empty string.
        /// </summary>
        private static List<ItemRevisionInfo> GetItemRevisionInfos(string token, IEnumerable<ItemRevisionInfo> colection)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_IDT1";
            queryManager.SetSimpleResultFields("U_ParentItemCode", "U_Code", "U_Status", "U_ValidFrom", "U_ValidTo");
            queryManager.SetSimpleWhereFields("U_ParentItemCode");
            var items = new List<ItemRevisionInfo>();
            // A single IN condition over all item codes returns every revision row of each item,
            // not only the requested revisions. The record set is disposed once reading finishes.
            using (var res = queryManager.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(colection.Select(p => p.ItemCode))))
            {
                for (int i = 0; i < res.RecordCount; i++)
                {
                    items.Add(new ItemRevisionInfo(res.Fields.Item(0).Value, res.Fields.Item(1).Value, "", res.Fields.Item(2).Value, res.Fields.Item(3).Value, res.Fields.Item(4).Value));
                    // Moving the cursor forward makes each pass read the next row, rather than
                    // reading the first row RecordCount times.
                    res.MoveNext();
                }

            }
            return items;
        }
    }
}
