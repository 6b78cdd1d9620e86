/*
 * Reads item revision data from query recordsets into in-memory collections. One method maps each
 * revision code of an item to its description. The other looks up minimum and maximum order
 * quantities for requested item and revision pairs. It queries item codes in batches and keeps
 * only rows whose item code and revision both match a requested pair. Both methods rethrow any
 * exception unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.Core.DI.Database;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            public static Dictionary<string, string> GetListOfRevisonsForItemWhichHasBOM(string Token, string ItemCode)
            {
                Dictionary<string, string> output = new Dictionary<string, string>();
                // A null or empty item code returns an empty dictionary without running the query.
                if (string.IsNullOrEmpty(ItemCode)) return output;
                try
                {
                    using (CTRecordset RecordSet = Queries.Query.TechnologyQueries.GetListOfRevisonsForItemWhichHasBOM(Token, ItemCode))
                    {
                        while (!RecordSet.EoF)
                        {
                            var code = RecordSet.Fields.Item("U_Code").Value;
                            var description = RecordSet.Fields.Item("U_Description").Value;
                            RecordSet.MoveNext();
                            // The field values were read before MoveNext, so this still adds the
                            // current row. Dictionary.Add throws if a revision code repeats.
                            output.Add(code, description);
                        }
                    }

                    return output;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            
            public static List<(string ItemCode, string Revison, double MinOrderQty, double MaxOrderQty)> GetItemDetailMinAndMaxOrderQuantity(string Token, List<(string ItemCode,string Revision)> items)
            {
                try
                {
                    var toReturn = new List<(string ItemCode, string Revison, double MinOrderQty, double MaxOrderQty)>();
                    // Item codes go to the query in chunks. For example, with a limit of 100 and
                    // 250 items, the chunks are items 0–99, 100–199 and 200–249.
                    for (int i = 0; i < items.Count; i += MAX_NUMBER_OF_IN_QEURY_ITEMS)
                    {
                        var itemsSublist = items.Skip(i).Take(MAX_NUMBER_OF_IN_QEURY_ITEMS).ToList();
                        // The query is filtered only by item code, so it can return revisions that
                        // were not requested.
                        using (CTRecordset RecordSet = Queries.Query.ItemDetailsQueries.GetItemDetailsMaxMinOrderQuantities(Token, itemsSublist.Select(ib=>ib.ItemCode)))
                        {
                            while (!RecordSet.EoF)
                            {
                                var itemCode = RecordSet.Fields.Item("U_ParentItemCode").Value;
                                var revision = RecordSet.Fields.Item("U_Code").Value;
                                double MinOrderQty =(double) RecordSet.Fields.Item("U_MinOrderQty").Value;
                                double MaxOrderQty = (double)RecordSet.Fields.Item("U_MaxOrderQty").Value;
                                // Rows are kept only when both item code and revision match a pair
                                // in this chunk. A requested pair with no matching row is left out
                                // of the result rather than reported.
                                if (itemsSublist.Any(ib=> ib.ItemCode == itemCode && ib.Revision == revision)) {
                                    toReturn.Add(((string)itemCode, (string)revision, MinOrderQty, MaxOrderQty));
                                }
                               
                                RecordSet.MoveNext();
                            }
                        }

                    }
                    return toReturn;
                }
                catch (Exception)
                {
                    throw;
                }
            }

        }


    }
}
