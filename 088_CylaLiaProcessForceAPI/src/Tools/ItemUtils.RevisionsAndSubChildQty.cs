/*
 * Works out ProcessForce item data from user tables: the default revision of an item and all its
 * revisions, and how a sub-item's quantity is split and rounded. The revision lookups query
 * "@CT_PF_IDT1" by parent item code. The quantity logic reads two "@CT_PF_CONFIG" flags and passes
 * them to an overload, which applies the item's minimum, maximum and multiple quantities from
 * GetMinMaxQty.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;


namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils :CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            [Log]
            public static string GetDefaultRevisionForItem(string Token,string itemcode,out string RevisionName)
            {
                    // The out value is set first, so callers still get an empty revision name when
                    // no default row matches.
                    RevisionName = string.Empty;

                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_IDT1";
                    queryManager.SetSimpleResultFields(new string[] { "U_Code", "U_Description" });
                    // The item code and "Y" passed below go to these where fields in order, so
                    // only the row marked as default is read.
                    queryManager.SetSimpleWhereFields(new string[] { "U_ParentItemCode", "U_Default" });
                    using (var res = queryManager.ExecuteSimpleParameters(Token, itemcode, "Y"))
                    {
                        // If no revision is marked as default, the method returns empty strings
                        // for both the code and the name.
                        if (res.RecordCount == 0) return string.Empty;

                        RevisionName = res.Fields.Item("U_Description").Value;
                        return res.Fields.Item("U_Code").Value;
                    }

            }

            [Log]
            public static Dictionary<string, string> GetListOfRevisonsForItem(string Token, string ItemCode)
            {
                Dictionary<string, string> retValue = new Dictionary<string, string>();
                    // A null or empty item code returns an empty dictionary without running the
                    // query.
                    if (string.IsNullOrEmpty(ItemCode)) return retValue;
                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_IDT1";
                    queryManager.SetSimpleResultFields(new string[] { "U_Code", "U_Description" });
                    queryManager.SetSimpleWhereFields(new string[] { "U_ParentItemCode" });
                    using (var res = queryManager.ExecuteSimpleParameters(Token, ItemCode))
                    {
                        while (!res.EoF)
                        {
                            var key = res.Fields.Item("U_Code").Value;
                            var value = res.Fields.Item("U_Description").Value;
                            // Both values are read before moving to the next row, so calling
                            // MoveNext first is harmless.
                            res.MoveNext();
                            // Keys are revision codes; Dictionary.Add throws if the same code
                            // appears twice.
                            retValue.Add(key, value);
                        }
                    }

                    return retValue;
            }
        }
        public partial class Technology
        {


            [Log]
            public static List<double> GetSubChildQty(string token, string itemcode, double quantity)
            {
                // Each flag counts as on only when its config value is "Y", in any letter case.
                bool includeMrp = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_MrpInSemiCr").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                bool includeMaxQty = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_MrpInSemiMx").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                return GetSubChildQty(token, itemcode, quantity, includeMrp, includeMaxQty);
            }

            [Log]
            public static List<double> GetSubChildQty(string token, string itemcode, double quantity,bool includeMRPsetting,bool includeMaxQty)
            {
                var retValue = new List<double>();
                // With the MRP setting off, the requested quantity is returned as the only entry.
                if (!includeMRPsetting)
                {
                    retValue.Add(quantity);
                    return retValue;
                }
                double MinQty = 0;
                double MaxQty = 0;
                double MultipleQty = 0;
                GetMinMaxQty(token, itemcode, out MinQty, out MaxQty, out MultipleQty);
                // A minimum of 0 means no minimum. A quantity below a set minimum becomes one
                // batch of the minimum, with no splitting or rounding.
                if ((MinQty != 0) && (quantity < MinQty))
                {
                    retValue.Add(MinQty);
                    return retValue;
                }

                if ((MaxQty > 0)&&(includeMaxQty))
                {
                    var remaining = quantity;
                    // Splits into full maximum batches, then handles the rest. With min 10, max 50
                    // and multiple 5, a quantity of 112 gives 50, 50 and 12 rounded up to 15.
                    while (remaining > 0)
                    {
                        if(MaxQty<=remaining)
                        {
                            remaining -= MaxQty;
                            retValue.Add(MaxQty);
                            continue;
                        }
                        // A rest below the minimum becomes one minimum batch. For example, 105
                        // with min 10 and max 50 gives 50, 50, 10.
                        if ((MinQty > remaining))
                        {
                            retValue.Add(MinQty);
                            remaining = 0;
                            continue;
                        }
                        if((MultipleQty!=0) && (remaining % MultipleQty != 0))
                        {
                           
                            // Rounds the rest up to the next multiple; a rest of 12 with multiple
                            // 5 gives 12 + (5 - 2) = 15.
                            retValue.Add(remaining + (MultipleQty - remaining % MultipleQty));
                            remaining = 0;
                            continue;
                        }
                        retValue.Add(remaining);
                        remaining = 0;
                    }
                    return retValue;
                }

                // Without maximum splitting, one batch is rounded up to a multiple; for example, 7
                // with multiple 5 becomes 10.
                if ((MultipleQty != 0) && (quantity % MultipleQty != 0))
                {
                    retValue.Add(quantity+(MultipleQty-quantity%MultipleQty));
                    return retValue;
                }

                retValue.Add(quantity);
                return retValue;

            }

        }
    }

}
