/*
 * Builds the warehouse-level node of the MRP results view from one result row. The constructor
 * copies the item identity from the props row and creates Supply and Demand child rows, plus a
 * Stock row only for items that are not no-batch items. FillCollections is then called once per
 * result cell: it works out the cell's period type, passes that cell to each child that exists,
 * and ORs the children's delayed-supply and Rcm flags up into this node.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    public class BaseViewWarehouseProps : ViewCollectionProps
    {
        public MRPResultRow Row { get; set; } = new MRPResultRow();
        public bool InternalLeadTimeEnabled { get; set; }
    }

    public class ViewCollectionProps
    {
        public ResultsViewRowType RowType { get; set; }
        public bool IsExtraRecommendationBOM { get; set; }
        public bool IsNoBatchItem { get; set; }
        public bool HasRcm { get; set; }
        public DateTime LeadTimeDate { get; set; }
    }

    public class BaseViewWarehouse : ViewCollection
    {
        public string ItemCode { get; set; }
        public string Revision { get; set; }
        public bool IsDelayedSupply { get; set; }
        public bool IsDelayedSupplyItem { get; set; }
        public ViewStock Stock { get; set; }
        public ViewRow Supply { get; set; }
        public ViewRow Demand { get; set; }

        /// <summary>
        /// The quantities are left out of JSON output for this node.
        /// </summary>
        [JsonIgnore]
        public override QuantityCollection Quantity { get; set; } = new QuantityCollection();

        public BaseViewWarehouse(BaseViewWarehouseProps props) : base(props)
        {
            // Type and HasRcm are set before the null check, so a node built from null props still
            // reports Warehouse and HasRcm true, and leaves Supply, Demand and Stock null.
            Type = ResultsViewRowType.Warehouse;
            HasRcm = true;

            if (props == null)
                return;

            Revision = props.Row.Revision;
            ItemCode = props.Row.ItemCode;
            IsExtraRecommendationBOM = props.Row.IsExtraRecommendationBOM;
            IsNoBatchItem = props.IsNoBatchItem;
            SetLeadTimeRange(props.Row.LeadTimeDate);
            Supply = new ViewRow(new ViewRowProps()
            {
                IsNoBatchItem = props.IsNoBatchItem,
                Row = props.Row,
                RowType = ResultsViewRowType.Supply,
            });
            Demand = new ViewRow(new ViewRowProps()
            {
                IsNoBatchItem = props.IsNoBatchItem,
                Row = props.Row,
                RowType = ResultsViewRowType.Demand,
            });

            // When the item is a no-batch item, Stock stays null, and every later Stock access in
            // this class checks for null.
            if (!props.IsNoBatchItem)
            {
                Stock = new ViewStock(new ViewStockProps() { Row = props.Row, IsNoBatchItem = props.IsNoBatchItem, InternalLeadTimeEnabled = props.InternalLeadTimeEnabled });
            }
        }

        public List<ViewCell> Cells { get; set; } = new List<ViewCell>();

        public void FillCollections(MRPResult cell, MRPPeriod pastDueDatePeriod)
        {
            // The period must be stored first, because FillCollection copies this node's
            // PeriodType into each child, so all children of one cell share one period.
            PeriodType = GetPeriodType(cell, pastDueDatePeriod);

            FillCollection(Supply, cell);

            FillCollection(Demand, cell);

            if (Stock != null)
                FillCollection(Stock, cell);

            if (Stock != null && Stock.Reserved != null)
                FillCollection(Stock.Reserved, cell);

            // HasRcm starts true in the constructor, so this OR keeps it true.
            HasRcm = HasRcm || (Stock?.HasRcm == true || Supply?.HasRcm == true || Demand?.HasRcm == true);
        }

        public void FillCollection(ViewRow collection, MRPResult cell)
        {
            collection.IsDelayedSupply = cell.IsDelayedSupply;
            collection.PeriodType = PeriodType;
            // The flag is sticky: once any child receives a delayed-supply cell, it stays true for
            // later cells.
            IsDelayedSupply = IsDelayedSupply || collection.IsDelayedSupply;
            // Quantities, recommendations and references are taken from the cell in every period,
            // even when the switch below adds no cell.
            collection.SetQtyFromCell(cell);
            collection.FillRecommendationsAndReferences(cell);

            switch (PeriodType)
            {
                case PeriodType.Future:
                    collection.AddCell(cell).IsExtraRecommendation = true;
                    break;

                case PeriodType.None:
                    collection.AddCell(cell).IsExtraRecommendation = false;
                    break;

                // Past-due cells become visible cells only in Stock-typed rows. Supply and Demand
                // rows keep only the quantities and references set above. Enum values not listed
                // here add no cell.
                case PeriodType.Past:
                    if (collection.Type == ResultsViewRowType.Stock)
                    {
                        collection.AddCell(cell);
                    }
                    break;
            }
        }

        public void SetInitialStockInfo(InitialQuantityItem information)
        {
            // This does nothing for no-batch items, which have no Stock row.
            Stock?.SetInitialStockInfo(information);
        }
    }
}
