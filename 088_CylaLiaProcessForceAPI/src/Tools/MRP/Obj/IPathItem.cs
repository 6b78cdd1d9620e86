/*
 * Contract for one planning path: an item code, revision and warehouse with their settings,
 * managers and a queue of MRP entries. The queue exposes LinkedListNode entries, which
 * recalculation, date lookups and availability checks start from or return. Batches hold lot stock
 * that AddBatch, UseExistingBatches, GetBatchesForQtyAndDate and RemoveExpiryBatches manage, each
 * taking a date and, where shown, a first-run flag. Calculated, IsProcessed, Progress and
 * FirstRunLastEntity are mutable state that engine passes set.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public interface IPathItem
    {
        string ID { get; set; }

        /// <summary>
        /// ItemCode, Revision and WhsCode are get-only, but Warehouse is settable.
        /// </summary>
        string ItemCode { get; }
        
        string Revision { get; }

        string WhsCode { get; }

        int Level { get; set; }

        MRPManager Manager { get; }

        ItemManager ItemManager { get; }

        IItemSettings Item { get; }

        IWhs Warehouse { get; set; }

        IMRPEntity FirstRunLastEntity { get; set; }

        /// <summary>
        /// The queue is get-only, so callers change its contents rather than replace it.
        /// </summary>
        CylaLia.ProcessForce.API.Tools.MRP.Engine.Collections.SDQueue<IMRPEntity> Queue{get;}

        bool Calculated { get; set; }

        void RecalculateCumulaiveQuantity();
        /// <summary>
        /// Taking a node lets recalculation begin partway through the queue instead of at its head.
        /// </summary>
        void RecalculateCumulaiveQuantity(LinkedListNode<IMRPEntity> startItem);

        string Print();
        decimal OnHandQuantity { get; }

        decimal ExcludedBatchesQuantity { get; set; }

        decimal ReservedQtyOnOthersStockTransfer { get; set; }

        List<ILink> Links { get; set; }

        List<BatchItem> Batches { get; set; }

        bool IsProcessed { get; set; }

        /// <summary>
        /// Each tuple pairs a quantity with a date.
        /// </summary>
        List<Tuple<decimal, DateTime>> OnHandQuantityExt { get; set; }
        /// <summary>
        /// sumFirstRunInQuantity and DemandWithoutMinMax are ref, so the caller must initialise
        /// them and may find them changed after the call.
        /// </summary>
        decimal GetAvailbleQuantityForDate(DateTime date, IMRPEntity entity, ref decimal sumFirstRunInQuantity,bool firstRun, CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.MinMaxQtyElem minMaxElem, ref decimal DemandWithoutMinMax);

        /// <summary>
        /// Returns queue nodes rather than bare entities, so a caller can walk on from them.
        /// </summary>
        IEnumerable<LinkedListNode<IMRPEntity>> GetNotVisitedEntietiesForDates(DateTime date, DateTime endPeriod);

        decimal GetAvailbleQuantityForDate(DateTime dateTime);

        void AddBatch(BatchItem batch);

        /// <summary>
        /// Takes a quantity, a target date, a first-run flag and a start date;
        /// GetBatchesForQtyAndDate takes the same arguments and returns the batches as a list.
        /// </summary>
        void UseExistingBatches(decimal quantity, DateTime date, bool firstRun, DateTime fromDate);

        List<BatchItem> GetBatchesForQtyAndDate(decimal quantity, DateTime date, bool firstRun, DateTime fromDate);

        void RemoveExpiryBatches(DateTime date, bool isFirstTime);
        decimal GetPhysicalAvailableStockForDate(DateTime endPeriodDate);

        double Progress { get; set; }

        DateTime LeadTimeDate { get; set; }
        
        OrderInterval OrderInterval { get; set; }
    }
}
