using System;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    /// <summary>
    /// One supply (In) or demand (Out) entry of a document line on a path, as MRPFactory builds it.
    /// An entry whose line is due on another day than its internal lead date gets a mirror
    /// (SupplyType Reservation, dated at the internal lead date); the two point at each other and
    /// only the original is the source entity. The stock quantities are set by the owner path when it
    /// recalculates its queue.
    /// </summary>
    public class MrpEntity : IMRPEntity
    {
        private DateTime _date;

        public MrpEntity()
        {
            // A plain entry counts as stock until MRPFactory makes it a mirror.
            SupplyType = SupplyType.Stock;
            SourceEntity = true;
        }

        public IContainer Container { get; set; }

        public string ItemCode { get; set; }
        public string Revision { get; set; }

        public bool Visited { get; set; }
        public bool Processed { get; set; }
        public bool IncludeInFuture { get; set; }
        public string Remarks { get; set; }

        public IPathItem Owner { get; set; }
        public IDocLine Reference { get; set; }

        /// <summary>
        /// Changing the date re-sorts the owner's queue, which is kept in date order.
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set
            {
                if (_date == value)
                    return;
                _date = value;
                if (Owner != null && Owner.Queue.Items.Contains(this))
                    Owner.Queue.OnEntityChanged(this);
            }
        }

        public Direction Direction { get; set; }
        public bool SourceEntity { get; set; }
        public SupplyType SupplyType { get; set; }
        public IMRPEntity MirrorEntity { get; set; }
        public IWhs WhsInfo { get; set; }

        public decimal In_StockQuantity { get; set; }
        public decimal In_ReservedQuantity { get; set; }
        public decimal Out_StockQuantity { get; set; }
        public decimal Out_ReservedQuantity { get; set; }

        /// <summary>
        /// The planned stock left after this entry.
        /// </summary>
        public decimal FreeQuantity { get { return Out_ReservedQuantity; } }

        /// <summary>
        /// What this entry adds to (or takes from) the physical and the planned stock.
        /// </summary>
        public decimal EntityStockQuantity { get { return Out_StockQuantity - In_StockQuantity; } }
        public decimal EntityReservedQuantity { get { return Out_ReservedQuantity - In_ReservedQuantity; } }

        public decimal Quantity { get; set; }
        public decimal QtyToCreate { get; set; }
        public bool ISVisitedInStockGenerator { get; set; }
        public IMRPEntity MinMaxLevelEntity { get; set; }
        public decimal CumulativeSupply { get; set; }
        public decimal CumulativeDemand { get; set; }
        public decimal CoveredQty { get; set; }
        public decimal MinMaxInvQty { get; set; }
        public bool WasMoved { get; set; }

        /// <summary>
        /// A supply is delayed when it comes after the date of a demand it was linked to.
        /// </summary>
        public bool IsDelayedSupply
        {
            get
            {
                if (Direction != Direction.In || Reference?.Links == null)
                    return false;
                foreach (var link in Reference.Links)
                    if (link != null && link.OriginalDemandDate.Date < Date.Date)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Moves the entry to the given date, but not before the run's execution date. A source entry
        /// takes its mirror along by the same span, unless the date is given as the entry's own start
        /// date.
        /// </summary>
        public void Move(DateTime date, bool isStartDate = false)
        {
            DateTime execution = Owner?.Manager?.ScenarioData?.ExecutionDateTime.Date ?? DateTime.MinValue;
            DateTime newDate = date < execution ? execution : date;
            TimeSpan shift = newDate - Date;
            if (shift == TimeSpan.Zero)
                return;
            Date = newDate;
            WasMoved = true;
            if (!isStartDate && SourceEntity && MirrorEntity != null)
            {
                MirrorEntity.Date = MirrorEntity.Date + shift;
                MirrorEntity.WasMoved = true;
            }
        }

        /// <summary>
        /// The order of this supply is placed earlier, on the order interval date: the document is
        /// released on that date and the supply comes in earlier by the same span.
        /// </summary>
        public void MoveForOrderInterval(DateTime date)
        {
            var header = Reference?.Header;
            if (header == null || date >= header.ReleaseDate)
                return;
            TimeSpan shift = header.ReleaseDate - date;
            Reference.Move(date, Reference.DueDate - shift);
            Date = Date - shift;
            WasMoved = true;
        }

        public bool IsValidDate(DateTime minimumDate)
        {
            return Date >= minimumDate;
        }

        /// <summary>
        /// Entries are ordered by date, and on the same date supply comes before demand.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as IMRPEntity;
            if (other == null)
                return 1;
            int result = Date.CompareTo(other.Date);
            return result != 0 ? result : Direction.CompareTo(other.Direction);
        }

        public string Print()
        {
            return string.Format("{0} {1} {2} {3:yyyy-MM-dd HH:mm} qty {4} {5} {6}{7}", Direction, ItemCode, Revision, Date, Quantity,
                Reference?.Header?.DocType, Reference?.Header?.DocEntry, SourceEntity ? "" : " (mirror)");
        }
    }
}
