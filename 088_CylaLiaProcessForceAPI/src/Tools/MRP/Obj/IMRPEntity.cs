/*
 * Contract for one supply or demand entry in MRP planning. It extends IComparable, so entries can
 * be sorted, and links each entry to its owning IPathItem, its Date and its warehouse. Stock and
 * reserved quantities are split into In_ values, which are settable, and Out_ values, which are
 * get-only. Move and MoveForOrderInterval shift an entry's date, and WasMoved can record that.
 * Visited, Processed and ISVisitedInStockGenerator are flags that planning passes set and read.
 */
using System;
using CylaLia.ProcessForce.API.Tools.MRP.Data;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public interface IMRPEntity : IItem, IComparable
    {
        bool Visited{get;set;}
        bool Processed { get; set; }
        bool IncludeInFuture { get; set; }

        string Remarks { get; set; }
        /// <summary>
        /// Owner is get-only, so an entry cannot be reassigned to another path item through this
        /// interface.
        /// </summary>
        IPathItem Owner { get; }
        DateTime Date { get; set; }

        Direction Direction { get; }
        bool SourceEntity { get; }
        SupplyType SupplyType { get; }
        IMRPEntity MirrorEntity { get; }
        IWhs WhsInfo { get; set; }
        /// <summary>
        /// isStartDate defaults to false, so a call that gives only a date takes the default
        /// branch.
        /// </summary>
        void Move(DateTime date, bool isStartDate = false);
        void MoveForOrderInterval(DateTime date);
        /// <summary>
        /// Takes a lower bound date and returns a bool for it.
        /// </summary>
        bool IsValidDate(DateTime minimumDate);
        decimal In_StockQuantity { get; set;}
        decimal In_ReservedQuantity { get; set;}
        /// <summary>
        /// The Out_ and derived quantities are get-only, so an implementer computes or holds them.
        /// </summary>
        decimal Out_StockQuantity { get;}
        decimal Out_ReservedQuantity { get;}
        decimal FreeQuantity { get;}
        decimal EntityStockQuantity { get;}
        decimal EntityReservedQuantity { get;}
        decimal Quantity { get; set; }
        decimal QtyToCreate { get; set; }

        bool ISVisitedInStockGenerator { get; set; }

        IDocLine Reference { get; }

        IMRPEntity MinMaxLevelEntity { get; set; }
        /// <summary>
        /// Running supply and demand totals are settable, so IPathItem recalculation can write
        /// them.
        /// </summary>
        decimal CumulativeSupply { get; set; }
        decimal CumulativeDemand { get; set; }

        decimal CoveredQty { get; set; }

        decimal MinMaxInvQty { get; set; }

        bool IsDelayedSupply { get; }
        bool WasMoved { get; set; }

        string Print();
    }
}
