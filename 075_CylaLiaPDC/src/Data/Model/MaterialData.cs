/*
 * Finds how much of the item is on hand in a warehouse and stores the amount in WhsQuantity, and
 * raises change notifications for bound views. For a warehouse not managed by bins it reads one
 * total. For a bin-managed warehouse it reads either the selected bin or every bin, adding the
 * bins up. In that last case it can also add one BatchSerialData row per bin to ItemWhsInfo. Every
 * value is escaped before it is placed in a query string.
 */
using System;
using System.ComponentModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using Queries = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;

namespace CylaLia.PDC.Data.Model
{
    namespace PickAndPack 
    {
        public partial class MaterialData : INotifyPropertyChanged 
        {
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            public void OnPropertyChanged(string name)
            {
                // The null-conditional call means raising with no subscribers does nothing.
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
            /// <summary>
            /// Pass addLines false to get only the total without adding per-bin rows.
            /// </summary>
            private void GetNoNWhsInfo(string WhsCode, bool addLines = true)
            {
                if (!parent.ManagedByBins(WhsCode))
                {
                    var query = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"OnHand\" FROM \"OITW\" WHERE \"ItemCode\" = '" + EscapeQueryValue(this.ItemCode) + "' AND \"WhsCode\" = '" + EscapeQueryValue(WhsCode) + "'").Result;
                    // No row for this item and warehouse counts as nothing in stock, so the
                    // quantity becomes 0.
                    if (query.Count > 0)
                    {
                        WhsQuantity = (double)BaseModel.GetDouble(query.First.OnHand.Value, 0d);
                    }
                    else
                        WhsQuantity = 0;
                }
                else
                {
                    // A positive BinLocation means one bin is chosen. Zero or less totals all
                    // bins.
                    if (BinLocation > 0)
                    {
                        var query = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"OnHandQty\" FROM \"OIBQ\" WHERE \"ItemCode\" = '{EscapeQueryValue(ItemCode)}' AND \"WhsCode\" = '{EscapeQueryValue(WhsCode)}' AND \"BinAbs\" = {BinLocation}").Result;
                        if (query.Count > 0)
                        {
                            WhsQuantity = (double)BaseModel.GetDouble(query.First.OnHandQty.Value, 0d);
                        }
                        else
                            WhsQuantity = 0;
                    }
                    else
                    {
                        // The IsHana flag picks the query dialect, and the placeholders are
                        // replaced with quoted, escaped values.
                        var query = Queries.QueryBase.GetQuery(Queries.Query.LoadWhsBins, BaseModel.Configuration.IsHana).Replace("@ItemCode", "'" + EscapeQueryValue(ItemCode) + "'").Replace("@WhsCode", "'" + EscapeQueryValue(WhsCode) + "'");
                        dynamic result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
                        // Reset before summing, so bins holding 3 and 5 give 8. ItemWhsInfo is not
                        // cleared here, so each call with addLines appends rows again.
                        WhsQuantity = 0;
                        foreach (var el in result)
                        {
                            var batchSerialData = new BatchSerialData(ItemCode, "", "", "", 0, BSUdfItems);
                            // int.Parse throws if BinAbs is not numeric text.
                            batchSerialData.BinAbs = int.Parse(el.BinAbs.Value);
                            batchSerialData.BinCode = el.BinCode.Value;
                            batchSerialData.Quantity = (double)BaseModel.GetDouble(el.OnHandQty.Value, 0d);
                            WhsQuantity += batchSerialData.Quantity;
                            if (addLines)
                            {
                                ItemWhsInfo.Add(batchSerialData);
                            }
                        }
                    }
                }
            }

            private static string EscapeQueryValue(string value)
            {
                // Doubling quotes turns O'Neil into O''Neil, so the value stays one string
                // literal. Null is returned as null.
                return value?.Replace("'", "''");
            }
        }
    }
}
