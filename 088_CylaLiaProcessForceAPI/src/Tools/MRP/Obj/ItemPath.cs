using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Collections;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    /// <summary>
    /// The plan of one item, revision and warehouse (one row of the item settings): its queue of
    /// supply and demand entries in date order, the stock projected along it, its batches and the
    /// links of the window being planned.
    /// Two balances run along the queue from the stock on hand: the physical one counts every entry
    /// at its own date and leaves the mirrors out; the planned one counts a mirrored entry at its
    /// mirror's date (the internal lead date) instead, and is the one supply is planned on.
    /// </summary>
    public class ItemPath : IPathItem
    {
        public ItemPath(MRPManager manager, ItemManager itemManager, IItemSettings item)
        {
            ID = Guid.NewGuid().ToString();
            Manager = manager;
            ItemManager = itemManager;
            Item = item;
            Queue = new SDQueue<IMRPEntity>();
            Links = new List<ILink>();
            Batches = new List<BatchItem>();
            OnHandQuantityExt = new List<Tuple<decimal, DateTime>>();
            OrderInterval = item.OrderIntervalSettings ?? new OrderInterval();
        }

        public string ID { get; set; }
        public string ItemCode { get { return Item.ItemCode; } }
        public string Revision { get { return Item.Revision; } }
        public string WhsCode { get { return Item.WhsCode; } }
        public int Level { get; set; }
        public MRPManager Manager { get; private set; }
        public ItemManager ItemManager { get; private set; }
        public IItemSettings Item { get; private set; }
        public IWhs Warehouse { get; set; }
        public IMRPEntity FirstRunLastEntity { get; set; }
        public SDQueue<IMRPEntity> Queue { get; private set; }
        public bool Calculated { get; set; }
        public decimal OnHandQuantity { get { return Item.OnHand; } }
        public decimal ExcludedBatchesQuantity { get; set; }
        public decimal ReservedQtyOnOthersStockTransfer { get; set; }
        public List<ILink> Links { get; set; }
        public List<BatchItem> Batches { get; set; }
        public bool IsProcessed { get; set; }
        public List<Tuple<decimal, DateTime>> OnHandQuantityExt { get; set; }
        public double Progress { get; set; }
        public DateTime LeadTimeDate { get; set; }
        public OrderInterval OrderInterval { get; set; }

        private static bool CountsPhysical(IMRPEntity entity)
        {
            return entity.SupplyType != SupplyType.Reservation;
        }

        private static bool CountsPlanned(IMRPEntity entity)
        {
            return entity.SupplyType == SupplyType.Reservation || entity.MirrorEntity == null;
        }

        private static decimal Signed(IMRPEntity entity)
        {
            return entity.Direction == Direction.In ? entity.Quantity : -entity.Quantity;
        }

        public void RecalculateCumulaiveQuantity()
        {
            RecalculateCumulaiveQuantity(Queue.List.First);
        }

        /// <summary>
        /// Sets the stock before and after each entry from the given node on; a node that is not in
        /// the queue recalculates the whole queue.
        /// </summary>
        public void RecalculateCumulaiveQuantity(LinkedListNode<IMRPEntity> startItem)
        {
            if (startItem == null || startItem.List != Queue.List)
                startItem = Queue.List.First;
            if (startItem == null)
                return;

            var previous = startItem.Previous?.Value;
            decimal stock = previous?.Out_StockQuantity ?? OnHandQuantity;
            decimal planned = previous?.Out_ReservedQuantity ?? OnHandQuantity;
            decimal supply = previous?.CumulativeSupply ?? 0;
            decimal demand = previous?.CumulativeDemand ?? 0;

            for (var node = startItem; node != null; node = node.Next)
            {
                var entity = node.Value as MrpEntity;
                if (entity == null)
                    continue;
                entity.In_StockQuantity = stock;
                entity.In_ReservedQuantity = planned;
                if (CountsPhysical(entity))
                    stock += Signed(entity);
                if (CountsPlanned(entity))
                    planned += Signed(entity);
                if (entity.SourceEntity)
                {
                    if (entity.Direction == Direction.In)
                        supply += entity.Quantity;
                    else
                        demand += entity.Quantity;
                }
                entity.Out_StockQuantity = stock;
                entity.Out_ReservedQuantity = planned;
                entity.CumulativeSupply = supply;
                entity.CumulativeDemand = demand;
            }
        }

        /// <summary>
        /// The planned stock once every entry up to the date is in.
        /// </summary>
        public decimal GetAvailbleQuantityForDate(DateTime dateTime)
        {
            return OnHandQuantity + Queue.List.Where(p => p.Date <= dateTime && CountsPlanned(p)).Sum(p => Signed(p));
        }

        /// <summary>
        /// What is left for the entity's demand on the date (negative when short), with the min/max
        /// top-up below the level of minMaxElem taken off; DemandWithoutMinMax gets the part of the
        /// shortage that is the demand's own. Supply linked in the window being planned (Links)
        /// counts as in. In the first window the demands up to the entity draw on
        /// sumFirstRunInQuantity, the stock of that window.
        /// </summary>
        public decimal GetAvailbleQuantityForDate(DateTime date, IMRPEntity entity, ref decimal sumFirstRunInQuantity, bool firstRun, MinMaxQtyElem minMaxElem, ref decimal DemandWithoutMinMax)
        {
            decimal linked = Links.Where(p => p != null).Sum(p => p.Quantity);
            decimal available;
            if (firstRun)
            {
                decimal drawn = 0;
                foreach (var item in Queue.List)
                {
                    if (item.Direction == Direction.Out && CountsPlanned(item) && item.Date <= LeadTimeDate)
                        drawn += item.Quantity;
                    if (item == entity)
                        break;
                }
                available = sumFirstRunInQuantity - drawn + linked;
            }
            else
            {
                available = GetAvailbleQuantityForDate(date) + linked;
            }

            DemandWithoutMinMax = available < 0 ? Math.Min(-available, entity.Quantity) : 0;

            if (minMaxElem != null && minMaxElem.ReplenishmentQty > 0 && available < minMaxElem.DemandQty)
            {
                minMaxElem.IsUsedReplanishment = true;
                return available - minMaxElem.ReplenishmentQty;
            }
            return available;
        }

        /// <summary>
        /// The entries not yet visited dated within the two dates (both included), in queue order.
        /// </summary>
        public IEnumerable<LinkedListNode<IMRPEntity>> GetNotVisitedEntietiesForDates(DateTime date, DateTime endPeriod)
        {
            var result = new List<LinkedListNode<IMRPEntity>>();
            for (var node = Queue.List.First; node != null; node = node.Next)
                if (!node.Value.Visited && node.Value.Date >= date && node.Value.Date <= endPeriod)
                    result.Add(node);
            return result;
        }

        /// <summary>
        /// The physical stock once every entry up to the date is in.
        /// </summary>
        public decimal GetPhysicalAvailableStockForDate(DateTime endPeriodDate)
        {
            return OnHandQuantity + Queue.List.Where(p => p.Date <= endPeriodDate && CountsPhysical(p)).Sum(p => Signed(p));
        }

        public void AddBatch(BatchItem batch)
        {
            if (Batches == null)
                Batches = new List<BatchItem>();
            Batches.Add(batch);
        }

        /// <summary>
        /// Batches (copies, with the quantity taken) that cover the quantity, those expiring first
        /// taken first. A batch must not expire before the date, nor, after the first window, before
        /// fromDate.
        /// </summary>
        public List<BatchItem> GetBatchesForQtyAndDate(decimal quantity, DateTime date, bool firstRun, DateTime fromDate)
        {
            var result = new List<BatchItem>();
            if (Batches == null || quantity <= 0)
                return result;
            DateTime usableFrom = firstRun || fromDate < date ? date : fromDate;
            decimal left = quantity;
            foreach (var batch in Batches.Where(p => p.Quantity > 0 && p.ExpirationDate >= usableFrom).OrderBy(p => p.ExpirationDate))
            {
                if (left <= 0)
                    break;
                decimal taken = Math.Min(left, batch.Quantity);
                result.Add(new BatchItem
                {
                    ItemCode = batch.ItemCode,
                    ItemRevision = batch.ItemRevision,
                    BatchNumber = batch.BatchNumber,
                    WhsCode = batch.WhsCode,
                    Quantity = taken,
                    ExpirationDate = batch.ExpirationDate
                });
                left -= taken;
            }
            return result;
        }

        /// <summary>
        /// Takes the quantity from the batches GetBatchesForQtyAndDate picks; emptied batches go.
        /// </summary>
        public void UseExistingBatches(decimal quantity, DateTime date, bool firstRun, DateTime fromDate)
        {
            foreach (var used in GetBatchesForQtyAndDate(quantity, date, firstRun, fromDate))
            {
                var batch = Batches.First(p => p.BatchNumber == used.BatchNumber && p.Quantity > 0 && p.ExpirationDate == used.ExpirationDate);
                batch.Quantity -= used.Quantity;
            }
            Batches.RemoveAll(p => p.Quantity <= 0);
        }

        /// <summary>
        /// Batches that expire before the date (in the first window, before the run's execution
        /// date) leave the stock: each becomes an outgoing "GoodsIssue" entry of its quantity, dated
        /// at its expiry but not before the execution date.
        /// </summary>
        public void RemoveExpiryBatches(DateTime date, bool isFirstTime)
        {
            if (Batches == null || !Batches.Any())
                return;
            DateTime execution = Manager.ScenarioData.ExecutionDateTime.Date;
            DateTime cutoff = isFirstTime ? execution : date;
            var expired = Batches.Where(p => p.Quantity > 0 && p.ExpirationDate < cutoff).ToList();
            if (!expired.Any())
                return;

            foreach (var batch in expired)
            {
                var doc = new BaseDocument();
                doc.DocType = "GoodsIssue";
                doc.Draft = false;
                doc.Source = Source.Document;

                var line = new BaseDocumentLine();
                line.Header = doc;
                line.ItemCode = ItemCode;
                line.Revision = Revision;
                line.WhsCode = WhsCode;
                line.Direction = Direction.Out;
                line.DocumentQuantity = batch.Quantity;
                line.DueDate = batch.ExpirationDate < execution ? execution : batch.ExpirationDate;
                doc.Lines.Add(line);

                Engine.MRPFactory.CreateEntity(this, line, line.DueDate, Manager.isRunFromPackage);
                Batches.Remove(batch);
            }
            RecalculateCumulaiveQuantity();
        }

        public string Print()
        {
            var text = new StringBuilder();
            text.AppendLine(string.Format("{0} {1} {2} level {3} on hand {4}", ItemCode, Revision, WhsCode, Level, OnHandQuantity));
            foreach (var entity in Queue.List)
                text.AppendLine(string.Format("  {0} stock {1} planned {2}", entity.Print(), entity.Out_StockQuantity, entity.Out_ReservedQuantity));
            return text.ToString();
        }
    }
}
