/*
 * Data holders for the output of an MRP run. MRPResults gathers a scenario's recommendations,
 * warnings, per-item stock information, a report and consumed forecasts, and can look up stock
 * information by item code. Stock for items without batches is described per warehouse as a list
 * of cells. Each cell gives reserved and physical quantities for one MRPPeriod, which is a date
 * range tagged with a period type. MRPResultReference carries one referenced document line with
 * its dates, direction, warehouses, quantity and status.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class WarehousesForNoBatch
    {
        public string WhsCode { get; set; }
        public List<CellsForNoBatch> Cells { get; set; } = new List<CellsForNoBatch>();
    }
    public class CellsForNoBatch
    {
        public decimal ReservedQuantity { get; set; }
        public decimal StockPhysicalQuantity { get; set; }
        public MRPPeriod Period { get; set; }
    }
    public class MRPPeriod
    {
        public DateTime From { get; set; }
        public DateTime To { get; set; }

        public Enums.PeriodType Name { get; set; }

        /// <summary>
        /// Name starts as None, while From and To keep the default DateTime.MinValue, so a new
        /// period reports IsFromMinDate as true until From is set.
        /// </summary>
        public MRPPeriod()
        {
            Name = Enums.PeriodType.None;
        }

        public bool IsFromMinDate()
        {
            return From == DateTime.MinValue;
        }

        public bool IsHistory()
        {
            return Name == Enums.PeriodType.History;
        }

        public bool IsPast()
        {
            return Name == Enums.PeriodType.Past;
        }

        public bool IsFuture()
        {
            return Name == Enums.PeriodType.Future;
        }
    }

    public class MRPResultReference : IMRPResultReference
    {
        public string KeyName { get; set; }
        public DateTime DueDate { get; set; }

        public DateTime RecomendationDate { get; set; }
        public string DocType { get; set; }

        public Direction Direction { get; set; }
        public string Key { get; set; }
        public int? LineNum { get; set; }
        public string Remarks { get; set; }
        public string WhsCode { get; set; }
        public string ToWhsCode { get; set; }
        public decimal Quantity { get; set; }
        public LineStatus Status { get; set; }
        public bool IsDelayedSupply { get; set; }
        public string ItemCode { get; set; }
        public string Revision { get; set; }
    }


   public class MRPResults
    {
        /// <summary>
        /// The three lists start empty so callers can add to them at once, while Report and
        /// ConsumedForecasts stay null until they are assigned.
        /// </summary>
        public MRPResults()
        {
            Recomendations = new List<Recomendations>();
            Warnings = new List<string>();
            StockInfoForNoBatchItems = new List<StockInfoForNoBatchItem>();
        }
        public string Scenario { get; set; }
        public List<Recomendations> Recomendations { get; set; }
        public List<string> Warnings { get; set; }
        public List<StockInfoForNoBatchItem> StockInfoForNoBatchItems { get; set; }
        public MRPReport Report { get; set; }
        public List<ForecastDoc> ConsumedForecasts { get; set; }
        /// <summary>
        /// Returns the first entry whose ItemCode equals itemCode under case-sensitive ordinal
        /// comparison, or null when no entry matches.
        /// </summary>
        public StockInfoForNoBatchItem GetStockInfoForNoBatchItem(string itemCode)
        {
            StockInfoForNoBatchItem stockInfoForNoBatchItem = StockInfoForNoBatchItems.Find(stockInfo => stockInfo.ItemCode == itemCode);
            return stockInfoForNoBatchItem;
        }

    }
}
