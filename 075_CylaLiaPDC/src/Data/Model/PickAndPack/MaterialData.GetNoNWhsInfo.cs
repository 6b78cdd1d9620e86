/*
 * Sets WhsQuantity to the on-hand stock of ItemCode in one warehouse, and picks its query by
 * whether parent reports that warehouse as bin-managed. Without bins it reads the warehouse total.
 * With a positive BinLocation it reads that one bin. Otherwise it sums every bin row from a stored
 * query and can append one BatchSerialData per bin to ItemWhsInfo. Each query waits on .Result.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data;
using CylaLia.PDC.Data.Model;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    public partial class MaterialData : INotifyPropertyChanged
    {
        private void GetNoNWhsInfo(string WhsCode, bool addLines = true)
        {
            // Doubling single quotes keeps the item and warehouse codes inside their SQL string
            // literals.
            if (!parent.ManagedByBins(WhsCode))
            {
                dynamic whQty = BaseModel.AppEngineClient.Commands.GetQueryResult<object>($"SELECT \"OnHand\" FROM \"OITW\" WHERE \"ItemCode\" = '{ItemCode?.Replace("'", "''")}' AND \"WhsCode\" = '{WhsCode?.Replace("'", "''")}'").Result;
                
                // When no row matches there is no stock record, so the quantity is taken as zero.
                if (whQty.Count > 0)
                {
                    WhsQuantity = BaseModel.GetDouble(whQty.First.OnHand.Value, 0d);
                }
                else
                {
                    WhsQuantity = 0;
                }
            }
            else
            {
                // BinLocation is numeric and is placed into the SQL unquoted.
                if (BinLocation > 0)
                {
                    dynamic whQty = BaseModel.AppEngineClient.Commands.GetQueryResult<object>($"SELECT \"OnHandQty\" FROM \"OIBQ\" WHERE \"ItemCode\" = '{ItemCode?.Replace("'", "''")}' AND \"WhsCode\" = '{WhsCode?.Replace("'", "''")}' AND \"BinAbs\" = {BinLocation}").Result;

                    if (whQty.Count > 0)
                    {
                        WhsQuantity = BaseModel.GetDouble(whQty.First.OnHandQty.Value, 0d);
                    }
                    else
                    {
                        WhsQuantity = 0;
                    }
                }
                else
                {
                    // The stored query's @ItemCode and @WhsCode placeholders are replaced by
                    // quoted, escaped literals. The query text depends on the IsHana setting.
                    dynamic batchserials = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(QueryBase.GetQuery(Query.Select_STOCK_QTY_FROM_BINS, BaseModel.Configuration.IsHana).Replace("@ItemCode", $"'{ItemCode?.Replace("'", "''")}'").Replace("@WhsCode", $"'{WhsCode?.Replace("'", "''")}'")).Result;

                    // The total is reset before summing. For example, bins holding 5 and 3 give 8,
                    // and no rows leave 0.
                    WhsQuantity = 0;
                    foreach (var row in batchserials)
                    {
                        // BinAbs arrives as text, and Int32.Parse throws if it is not an integer.
                        var bsData = new BatchSerialData(ItemCode, "", "", "", 0, BSUdfItems)
                        {
                            BinAbs = Int32.Parse(row.BinAbs.Value),
                            BinCode = row.BinCode.Value,
                            Quantity = BaseModel.GetDouble(row.OnHandQty.Value, 0d)
                        };

                        WhsQuantity += bsData.Quantity;

                        // With addLines false, only the total is computed and ItemWhsInfo is left
                        // unchanged.
                        if (addLines)
                        {
                            ItemWhsInfo.Add(bsData);
                        }
                    }
                }
            }
        }
    }
}
