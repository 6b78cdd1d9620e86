/*
 * Builds the results view for one MRP item and groups its report rows by revision and warehouse.
 * The constructor copies the item's identity from the props. FillCollections is then called once
 * per result row. It picks or creates the bucket the row belongs to and stores it in _currentWhs,
 * and also in _currentRevision when the report is not run by company. TransformCell,
 * TransformSubtotal and FillIsDelayedTree read these two fields, so FillCollections must set them
 * before calling the helpers. For a no-batch item, per-warehouse stock is built from _noBatchItem,
 * and the revisions move into RevisionsForNoBatch.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Extensions;
using CylaLia.ProcessForce.API.Tools.MRP.Enums;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using PostSharp.Patterns.Contracts;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    /// <summary>
    /// An item-level node of the results tree, holding revisions and their warehouses as children,
    /// with lookup helpers that find or create a revision by its code.
    /// </summary>
    public class ViewItem : ViewCollection
    {
        /// <summary>
        /// Report
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Runtime.Serialization.IgnoreDataMember]
        protected MRPReport _report;
        /// <summary>
        /// No Batch Item
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Runtime.Serialization.IgnoreDataMember]
        protected StockInfoForNoBatchItem _noBatchItem;
        /// <summary>
        /// The Warehouse where updates are mae
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Runtime.Serialization.IgnoreDataMember]
        protected BaseViewWarehouse _currentWhs;
        /// <summary>
        /// Current revision item where updates are mae
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Runtime.Serialization.IgnoreDataMember]
        protected ViewRevision _currentRevision;
        /// <summary>
        /// Item Code
        /// </summary>
        public string ItemCode { get; set; }
        /// <summary>
        /// Item Name
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// Quantity
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Runtime.Serialization.IgnoreDataMember]
        public override QuantityCollection Quantity { get; set; } = new QuantityCollection();
        /// <summary>
        /// Revisions
        /// </summary>
        public List<ViewRevision> Revisions { get; set; } = new List<ViewRevision>();
        /// <summary>
        /// Revisions All Warehouses
        /// </summary>
        public List<ViewRevisionAllWarehouses> RevisionsAllWarehouses { get; set; } = new List<ViewRevisionAllWarehouses>();
        /// <summary>
        /// Stock for no batch item
        /// </summary>
        public ViewStockForNoBatch StockForNoBatch { get; set; }
        /// <summary>
        /// Revisions for no batch item
        /// </summary>
        public ViewRevisionsForNoBatch RevisionsForNoBatch { get; set; }
        /// <summary>
        /// Item has delayed supplies
        /// </summary>
        public bool IsDelayedSupply { get; set; }
        /// <summary>
        /// Item == DelayedSupply Document Row Item
        /// </summary>
        public bool IsDelayedSupplyItem { get; set; }

        /// <summary>
        /// Null props return right after the base constructor, leaving _report null;
        /// FillCollections reads _report on its first line, so such an instance cannot be filled.
        /// </summary>
        public ViewItem(ViewItemProps props)
            : base(props)
        {
            if (props == null)
                return;

            _report = props.Report;
            _noBatchItem = props.NoBatchItem;

            ItemCode = props.Row.ItemCode;
            ItemName = props.Row.ItemName;

            Type = ResultsViewRowType.Item;
            HasRcm = true;
            IsExtraRecommendationBOM = props.Row.IsExtraRecommendationBOM;
            // The item counts as no-batch exactly when the props carry a StockInfoForNoBatchItem,
            // and this flag drives the extra work at the end of FillCollections.
            IsNoBatchItem = props.NoBatchItem != null;

            SetLeadTimeRange(props.Row.LeadTimeDate);
        }

        /// <summary>
        /// Fill Collections
        /// </summary>
        /// <param name="row">row</param>
        /// <param name="internalLeadTimeEnabled">internal lead time enabled</param>
        public void FillCollections(MRPResultRow row, bool internalLeadTimeEnabled)
        {
            try
            {
                // When the report is run by company, each revision code gets one entry spanning
                // all warehouses and _currentRevision is not set here, which is why
                // TransformSubtotal skips revision updates in that mode.
                if (_report.IsRunByCompany)
                {
                    _currentWhs = GetAddRevisionAllWarehouse(row, internalLeadTimeEnabled);
                }
                else
                {
                    // One props object serves both the revision lookup or creation and the
                    // warehouse added under it, so both see the same row and lead time setting.
                    var revisionProps = new ViewRevisionProps()
                    {
                        Row = row,
                        IsNoBatchItem = IsNoBatchItem,
                        InternalLeadTimeEnabled = internalLeadTimeEnabled
                    };
                    _currentRevision = GetAddRevision(revisionProps);
                    // The target bucket is the warehouse added to the revision found or created
                    // above, not the revision itself.
                    _currentWhs = _currentRevision.AddWarehouse(revisionProps);
                }

                // Cells
                foreach (var cell in row.Cells)
                {
                    // Every cell goes to the current bucket together with the report's past-due
                    // period.
                    TransformCell(cell);
                }

                //Set current whs as warehouse or revision all warehouses
                var information = _report.GetInitialStockInformation(_currentWhs.ItemCode, _currentWhs.Revision, _currentWhs is ViewWarehouse ? ((ViewWarehouse)_currentWhs).WhsCode : null);
                _currentWhs.SetInitialStockInfo(information);

                // Subtotals
                foreach (var subtotal in row.Subtotals)
                {
                    // Subtotals run after the initial stock is set, and each one can add supply,
                    // references and recommendation cells.
                    TransformSubtotal(subtotal);
                }

                // Warehouses - is delayed tree
                FillIsDelayedTree();

                // No batch item - add stock and revisions
                if (IsNoBatchItem)
                {
                    StockForNoBatch = new ViewStockForNoBatch(StartLeadTime, EndLeadTime);
                    foreach (var resultWhs in _noBatchItem.Wareahouses)
                    {
                        // Each no-batch warehouse uses the maximum initial stock for the item in
                        // that warehouse code.
                        var whsInformation = _report.GetMaxInitialStockInformation(_currentWhs.ItemCode, resultWhs.WhsCode);
                        var whs = TransformNoBatchItem(row, resultWhs, whsInformation);
                        StockForNoBatch.StockForNoBatch.Add(whs);

                    }

                    // In company mode only the first warehouse's stock is kept as the overall
                    // stock and the per-warehouse list is emptied; with no warehouses the [0]
                    // index throws ArgumentOutOfRangeException.
                    if (_report.IsRunByCompany)
                    {
                        StockForNoBatch.Stock = StockForNoBatch.StockForNoBatch[0].Stock;
                        StockForNoBatch.StockForNoBatch = new List<ViewWarehouse>();
                    }


                    // The first fill creates the no-batch revision container from this item, and
                    // each later fill appends this item's revisions to it.
                    if (RevisionsForNoBatch == null)
                    {
                        RevisionsForNoBatch = new ViewRevisionsForNoBatch(this);
                    }
                    else
                    {
                        RevisionsForNoBatch.AddRevisions(this);
                    }

                    // The ordinary revision lists are cleared only after being passed on through
                    // this, so a no-batch item shows its revisions only under RevisionsForNoBatch.
                    Revisions = new List<ViewRevision>();
                    RevisionsAllWarehouses = new List<ViewRevisionAllWarehouses>();
                }
            }
            catch (System.Exception exception)
            {
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }

        }

        /// <summary>
        /// Fill is Delayed tree
        /// </summary>
        protected void FillIsDelayedTree()
        {
            try
            {
                // One flag from the current bucket is copied to the item and down through its
                // supply, demand, stock and reserved parts. Supply and Demand are not null-checked
                // here, unlike Stock and Reserved.
                var isDelayedSupply = _currentWhs.IsDelayedSupply;
                IsDelayedSupply = isDelayedSupply;
                IsDelayedSupplyItem = isDelayedSupply;
                _currentWhs.IsDelayedSupplyItem = isDelayedSupply;
                _currentWhs.Supply.IsDelayedSupplyItem = isDelayedSupply;
                _currentWhs.Demand.IsDelayedSupplyItem = isDelayedSupply;
                // Stock and its Reserved part may be absent, so each is checked before the flag is
                // set.
                if (_currentWhs.Stock != null)
                {
                    _currentWhs.Stock.IsDelayedSupplyItem = isDelayedSupply;
                    if (_currentWhs.Stock.Reserved != null)
                    {
                        _currentWhs.Stock.Reserved.IsDelayedSupplyItem = isDelayedSupply;
                    }
                }
            }
            catch (System.Exception exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Transform No Batch Item
        /// </summary>
        /// <param name="row">row</param>
        /// <param name="resultWhs">resultWhs</param>
        /// <param name="information">information</param>
        /// <returns>ViewWarehouse</returns>
        protected ViewWarehouse TransformNoBatchItem(MRPResultRow row, WarehousesForNoBatch resultWhs, InitialQuantityItem information)
        {
            try
            {
                // Builds a warehouse holding only stock: internal lead time is off, and Supply and
                // Demand are nulled because only stock quantities are filled below.
                var whs = new ViewWarehouse(new BaseViewWarehouseProps()
                {
                    Row = row,
                    IsNoBatchItem = true,
                    InternalLeadTimeEnabled = false
                })
                {
                    WhsCode = resultWhs.WhsCode,
                    Supply = null,
                    Demand = null
                };

                var stock = new ViewStock(new ViewStockProps
                {
                    Row = row,
                    IsNoBatchItem = true
                });
                stock.SetInitialStockInfo(information);
                whs.Stock = stock;
                // Each no-batch cell becomes an MRPResult. The warehouse PeriodType is overwritten
                // on every pass, so the last cell's period type stays.
                foreach (var cell in resultWhs.Cells)
                {
                    var mrpResult = CreateMRPResult(cell);
                    whs.PeriodType = GetPeriodType(mrpResult, _report.GetPastDuePeriod());
                    whs.FillCollection(stock, mrpResult);
                    if (stock.Reserved != null)
                    {
                        // When the stock has a reserved part, the same cell also fills the
                        // reserved collection.
                        whs.FillCollection(stock.Reserved, mrpResult);
                    }
                }
                return whs;
            }
            catch (System.Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Create MRP Result
        /// </summary>
        /// <param name="cell">cell</param>
        /// <returns>MRPResult</returns>
        protected MRPResult CreateMRPResult(CellsForNoBatch cell)
        {
            try
            {
                // Only the reserved quantity, the physical stock and a fresh copy of the period
                // come from the cell; any other MRPResult field keeps its default.
                return new MRPResult()
                {
                    ReservedQuantity = cell.ReservedQuantity,
                    StockPhysicalQuantity = cell.StockPhysicalQuantity,
                    Period = new MRPPeriod()
                    {
                        From = cell.Period.From,
                        To = cell.Period.To,
                        Name = cell.Period.Name
                    }
                };
            }
            catch (System.Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Transform Cell
        /// </summary>
        /// <param name="cell">cell</param>
        protected void TransformCell(MRPResult cell)
        {
            try
            {
                _currentWhs.FillCollections(cell, _report.GetPastDuePeriod());
            }
            catch (System.Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Transform Subtotal
        /// </summary>
        /// <param name="subtotal">subtotal</param>
        protected void TransformSubtotal(MRPResult subtotal)
        {
            try
            {
                // The period type is set on the item and the bucket before the supply check, so
                // even a skipped subtotal updates it.
                PeriodType = GetPeriodType(subtotal, _report.GetPastDuePeriod());
                _currentWhs.PeriodType = PeriodType;
                var supply = subtotal.Supply;
                // Zero or negative supply ends here. For example, a supply of 0 adds no quantity,
                // references or cells, while a supply of 5 goes on to add 5 to the bucket and
                // revision.
                if (supply <= 0)
                    return;
                _currentWhs.AddQuantity(supply);

                if (!_report.IsRunByCompany)
                {
                    _currentRevision.PeriodType = PeriodType;
                    _currentRevision.AddQuantity(supply);
                }

                // Each reference becomes one ViewDocument, and that same instance is added to the
                // item, the bucket and, outside company mode, the revision.
                foreach (var reference in subtotal.References)
                {
                    var currentDocument = new ViewDocument(reference);
                    currentDocument.SetPeriodType(subtotal);
                    References.Add(currentDocument);
                    _currentWhs.References.Add(currentDocument);
                    if (!_report.IsRunByCompany)
                    {
                        _currentRevision.References.Add(currentDocument);
                    }

                }

                // Cells are added only for Future and None periods. Future marks the cell as an
                // extra recommendation and None does not, so any other period type adds no cell.
                if (PeriodType == PeriodType.Future || PeriodType == PeriodType.None)
                {
                    var isExtraRecommendation = PeriodType == PeriodType.Future;
                    // The same cell flag is set at item, bucket and, outside company mode,
                    // revision level, so all levels agree.
                    TryAddCell(subtotal, supply).IsExtraRecommendation = isExtraRecommendation;
                    _currentWhs.TryAddCell(subtotal, supply).IsExtraRecommendation = isExtraRecommendation;
                    if (!_report.IsRunByCompany)
                    {
                        _currentRevision.TryAddCell(subtotal, supply).IsExtraRecommendation = isExtraRecommendation;
                    }
                }
            }
            catch (System.Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// GetAddRevisionAllWarehouse
        /// </summary>
        /// <param name="row">row</param>
        /// <param name="internalLeadTimeEnabled">internal lead time enabled</param>
        /// <returns>ViewRevisionAllWarehouses</returns>
        public ViewRevisionAllWarehouses GetAddRevisionAllWarehouse(MRPResultRow row, bool internalLeadTimeEnabled)
        {
            try
            {
                // A lookup by row.Revision with creation on a miss keeps one all-warehouses entry
                // per revision code.
                var revision = GetRevisionAllWarehouse(row.Revision);
                if (revision == null)
                {
                    revision = new ViewRevisionAllWarehouses(
                           new BaseViewWarehouseProps()
                           {
                               Row = row,
                               IsNoBatchItem = IsNoBatchItem,
                               InternalLeadTimeEnabled = internalLeadTimeEnabled
                           });
                    RevisionsAllWarehouses.Add(revision);
                }
                return revision;
            }
            catch (System.Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get revision all warehouse
        /// </summary>
        /// <param name="revision">revision</param>
        /// <returns>ViewRevisionAllWarehouses</returns>
        public ViewRevisionAllWarehouses GetRevisionAllWarehouse(string revision)
        {
            try
            {
                // List.Find returns the first entry whose revision equals the code by ordinal
                // string comparison, or null when none does; a null code matches an entry with a
                // null revision.
                return RevisionsAllWarehouses.Find(item => item.Revision == revision);
            }
            catch (System.Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get add revision
        /// </summary>
        /// <param name="props">props</param>
        /// <returns>ViewRevision</returns>
        public ViewRevision GetAddRevision(ViewRevisionProps props)
        {
            try
            {
                // Works like the all-warehouses variant but on Revisions: the entry is reused when
                // the code is already present, otherwise it is built from the full props and
                // appended.
                var revision = GetRevision(props.Row.Revision);
                if (revision == null)
                {
                    revision = new ViewRevision(props);
                    Revisions.Add(revision);
                }
                return revision;
            }
            catch (System.Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get revision
        /// </summary>
        /// <param name="revision">revision</param>
        /// <returns>ViewRevision</returns>
        public ViewRevision GetRevision(string revision)
        {
            try
            {
                // Returns the first matching revision or null; GetAddRevision relies on the null
                // to decide whether to create one.
                return Revisions.Find(item => item.Revision == revision);
            }
            catch (System.Exception exception)
            {
                throw;
            }
        }
    }
}
