/*
 * Builds the stock part of the MRP results view. ViewStock is a Stock row that can carry a child
 * Reserved row and the item's initial and excluded-batch quantities. ViewStockForNoBatch groups
 * per-warehouse rows under a lead-time window. ViewWarehouse keeps the warehouse code of its
 * source row.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    [Log]
    public class ViewStockProps : ViewRowProps
    {
        /// <summary>
        /// Always "Stock". With no setter, it cannot be changed through these props.
        /// </summary>
        public string Name { get { return "Stock"; } }
        public bool InternalLeadTimeEnabled { get; set; }
        public ResultsViewRowType RowType { get; set; } = ResultsViewRowType.Stock;
    }

    [Log]
    public class ViewStock : ViewRow
    {
        public ViewRow Reserved { get; set; }
        public decimal? InitialQuantity { get; set; }
        public decimal? ExcludedBatchQuantity { get; set; }

        /// <summary>
        /// The base constructor fills the row from the props first. The cell list is then replaced
        /// with a new empty one, and Type is forced to Stock whatever the props hold. Name is set
        /// again through ViewStockProps, which yields "Stock". The Reserved row exists only when
        /// internal lead time is enabled. It is built from the same props and retyped to Reserved,
        /// so SetQtyFromCell reads ReservedQuantity for it. Otherwise Reserved stays null.
        /// </summary>
        public ViewStock(ViewStockProps props) : base(props)
        {
            Cells = new List<ViewCell>();
            Type = ResultsViewRowType.Stock;
            if (props != null)
            {
                Name = props.Name;
                if (props.InternalLeadTimeEnabled)
                {
                    Reserved = new ViewRow(props);
                    Reserved.Type = ResultsViewRowType.Reserved;
                }
            }
        }

        /// <summary>
        /// Copies both quantities from the given item; either may be null. A null item throws, and
        /// the exception is rethrown.
        /// </summary>
        public void SetInitialStockInfo(InitialQuantityItem information)
        {
            try
            {
                InitialQuantity = information.InitialQuantity;
                ExcludedBatchQuantity = information.ExcludedBatchQuantity;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }


    [Log]
    public class ViewStockForNoBatch : BaseView
    {
        public ViewStock Stock { get; set; }

        public DateTime? StartLeadTime { get; set; }
        public DateTime? EndLeadTime { get; set; }

        public List<ViewWarehouse> StockForNoBatch { get; set; } = new List<ViewWarehouse>();

        /// <summary>
        /// Name and Type are fixed. Start and end are stored as the lead-time window, and either
        /// may be null.
        /// </summary>
        public ViewStockForNoBatch(DateTime? start, DateTime? end)
        {
            Name = "Warehouse";
            Type = ResultsViewRowType.Warehouse;
            StartLeadTime = start;
            EndLeadTime = end;
        }
    }

    [Log]
    public class ViewWarehouse : BaseViewWarehouse
    {
        public string WhsCode { get; set; }
        /// <summary>
        /// With null props, WhsCode stays null.
        /// </summary>
        public ViewWarehouse(BaseViewWarehouseProps props) : base(props)
        {
            if (props == null)
                return;

            WhsCode = props.Row.WhsCode;
        }

    }
}
