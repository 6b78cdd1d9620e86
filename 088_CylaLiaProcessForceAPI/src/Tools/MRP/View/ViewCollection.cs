/*
 * Builds one row of an MRP results view from MRP results, holding time-bucketed cells,
 * recommendation and reference documents, and quantity totals keyed by period type. The
 * constructor copies the row flags from props and, when an end date is given, sets a lead-time
 * window starting today. TryAddCell merges a result into an existing cell that covers its period,
 * or else creates a new cell through AddCell. TryAddCellToCollection drops zero-quantity cells
 * and, for Stock and Reserved rows, stretches the previous cell instead of appending when
 * quantities match and no gap lies between them. AddQuantity files totals under whatever
 * PeriodType the caller set beforehand.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    using PostSharp.Patterns.Diagnostics;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CylaLia.ProcessForce.API.Tools.MRP.Data;
    using CylaLia.ProcessForce.API.Tools.MRP.Enums;
    using Newtonsoft.Json;

    /// <summary>
    /// Class to hold collections of columns
    /// </summary>
    public class ViewCollection : BaseView
    {
        /// <summary>
        /// Not serialized; it is the bucket key for AddQuantity and also gates part of the
        /// cell-merging logic.
        /// </summary>
        [JsonIgnore]
        public PeriodType PeriodType { get; set; }

        public bool IsExtraRecommendationBOM { get; set; }

        public bool IsNoBatchItem { get; set; }

        public bool HasRcm { get; set; }

        public DateTime? EndLeadTime { get; set; }

        public DateTime? StartLeadTime { get; set; }

        public virtual QuantityCollection Quantity { get; set; } = new QuantityCollection();

        public List<ViewDocument> Recommendations { get; set; } = new List<ViewDocument>();

        public List<ViewDocument> References { get; set; } = new List<ViewDocument>();

        public List<ViewCell> Cells { get; set; } = new List<ViewCell>();

        public ViewCollection(ViewCollectionProps props)
        {
            // With null props the row keeps default flags, and both lead-time bounds stay null.
            if (props != null)
            {
                Type = props.RowType;
                IsExtraRecommendationBOM = props.IsExtraRecommendationBOM;
                IsNoBatchItem = props.IsNoBatchItem;
                HasRcm = props.HasRcm;
                SetLeadTimeRange(props.LeadTimeDate);
            }
        }

        public void AddQuantity(decimal quantity)
        {
            Quantity.Add(PeriodType, quantity);
        }

        protected PeriodType GetPeriodType(MRPResult cell, MRPPeriod pastDueDatePeriod)
        {
            DateTime? pastDueDatePeriodStart = pastDueDatePeriod != null
                ? (DateTime?)pastDueDatePeriod.From
                : DateTime.MinValue;

            // Checks run in this order, so an extra recommendation counts as Future even when its
            // period would also match History or Past.
            if (cell.IsExtraRecommendation)
            {
                return PeriodType.Future;
            }
            else if (cell.Period.IsFromMinDate())
            {
                return PeriodType.History;
            }
            else if (cell.Period.From == pastDueDatePeriodStart)
            {
                return PeriodType.Past;
            }

            return PeriodType.None;
        }

        public void FillRecommendations(MRPResult cell, List<MRPResultReference> references, Direction? direction)
        {
            foreach (var reference in references)
            {
                // Only references whose Direction equals the given value are copied; the rest are
                // ignored.
                if (reference.Direction == direction)
                {
                    var document = new ViewDocument(reference);
                    document.SetPeriodType(cell);

                    Recommendations.Add(document);
                }
            }
        }

        public void FillReferences(MRPResult cell, List<MRPResultReference> references, Direction? direction)
        {
            foreach (var reference in references)
            {
                if (reference.Direction == direction)
                {
                    var document = new ViewDocument(reference);
                    document.SetPeriodType(cell);

                    References.Add(document);
                }
            }
        }

        public bool IsDelayed(List<ViewDocument> references)
        {
            return references.Any(reference => reference.IsDelayedSupply);
        }

        public ViewCell GetCellByPeriod(MRPPeriod period)
        {
            MRPPeriod p = period;
            // Matches the first cell whose span fully contains the period; for example, a cell
            // covering days 1–31 matches a period of days 8–14, but a period straddling two cells
            // matches none.
            return Cells.FirstOrDefault(cell => cell.From <= p.From && cell.To >= p.To);
        }

        public virtual ViewCell TryAddCell(MRPResult cell, decimal quantity)
        {
            var cellInTime = this.GetCellByPeriod(cell.Period);

            if (cellInTime != null)
            {
                // One late result marks the whole merged cell as not on time, and nothing here
                // sets it back to true.
                if (!cell.IsOnTime)
                {
                    cellInTime.IsOnTime = false;
                }

                // Adds the caller's quantity, not the result's own figure.
                cellInTime.Quantity += quantity;

                foreach (var reference in cell.References)
                {
                    var document = new ViewDocument(reference);
                    document.SetPeriodType(cell);

                    cellInTime.References.Add(document);
                }

                return cellInTime;
            }

            return this.AddCell(cell, quantity);
        }

        public ViewCell AddCell(MRPResult cell, decimal? quantity = null)
        {
            // When quantity is null, the cell keeps whatever quantity its constructor assigned.
            var viewCell = new ViewCell(cell, this.Type);

            if (quantity.HasValue)
            {
                viewCell.Quantity = quantity.Value;
            }

            // The returned cell may never reach Cells: it is dropped when its quantity is zero, or
            // folded into the previous cell.
            this.TryAddCellToCollection(viewCell);

            return viewCell;
        }

        public bool IsSimilarDate(DateTime date1, DateTime date2)
        {
            var diff = date1 - date2;

            // Compares in either direction, so 30 seconds apart gives true and exactly 60 seconds
            // gives false.
            return Math.Abs(diff.TotalMinutes) < 1;
        }

        protected void TryAddCellToCollection(ViewCell cell)
        {
            // Zero cells are skipped before HasRcm is set, so they never mark the row as having
            // results.
            if (cell.Quantity == decimal.Zero)
            {
                return;
            }

            // Any nonzero cell sets HasRcm, overriding the value taken from props.
            this.HasRcm = true;

            var cellsCount = this.Cells.Count;

            ViewCell prevCell = null;

            if (cellsCount != 0)
            {
                prevCell = this.Cells[cellsCount - 1];
            }

            if (prevCell != null)
            {
                if (this.Type == ResultsViewRowType.Stock || this.Type == ResultsViewRowType.Reserved)
                {
                    var isSameQuantity = cell.Quantity == prevCell.Quantity;
                    // The tolerance is absolute, so an overlap of up to 0.9 minutes also counts as
                    // no gap.
                    bool hasNoGap = Math.Abs((cell.From - prevCell.To).TotalMinutes) <= 0.9;

                    if (isSameQuantity && hasNoGap)
                    {
                        if (this.PeriodType != PeriodType.None)
                        {
                            prevCell.Quantity = cell.Quantity;
                        }

                        // Extends the previous cell and discards the new one; for example, a
                        // previous cell covering days 1–7 with quantity 5, followed by a cell
                        // covering days 7–14 with quantity 5, becomes one cell covering days 1–14.
                        prevCell.To = cell.To;

                        return;
                    }
                }
            }

            this.Cells.Add(cell);
        }

        protected void SetLeadTimeRange(DateTime? leadTimeEnd)
        {
            // Start is today at midnight, and it is set only when an end date is supplied;
            // otherwise both bounds are null.
            DateTime? startLeadTime = DateTime.Today;

            this.EndLeadTime = leadTimeEnd.HasValue ? leadTimeEnd.Value : (DateTime?)null;
            this.StartLeadTime = leadTimeEnd.HasValue ? startLeadTime : (DateTime?)null;
        }
    }
}
