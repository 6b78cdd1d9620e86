/*
 * Holds the header values of one manufacturing order as a flat set of settable properties, with no
 * behaviour beyond its constructor. The constructor gives every property a non-null starting
 * value: empty strings for text, zero for the numbers and DateTime.MinValue for the three dates. A
 * new header can therefore be read without null checks.
 */
using System;

namespace CylaLia.ProcessForce.API.Synchronization.ProductionOrder.Data
{
    /// <summary>
    /// It has no access modifier, so it is internal to its assembly. Nothing checks the values, so
    /// a caller can still assign null strings or negative quantities after construction.
    /// </summary>
    class ManufacturingOrderHeader
    {
        public int DocumentId { get; set; }
        public int DocumentNo { get; set; }
        public int Series { get; set; }
        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }
        public string Status { get; set; }
        public double Quantity { get; set; }
        public double ActualQuantity { get; set; }
        public string InventoryUoM { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue, not as a missing
        /// value.
        /// </summary>
        public DateTime RequiredDate { get; set; }
        public DateTime PlannedStartDate { get; set; }
        public DateTime PlannedEndDate { get; set; }
        public string SchedulingMethod { get; set; }
        public string WarehouseCode { get; set; }
        public string DistributionRule1 { get; set; }
        public string DistributionRule2 { get; set; }
        public string DistributionRule3 { get; set; }
        public string DistributionRule4 { get; set; }
        public string DistributionRule5 { get; set; }
        public string Project { get; set; }
        public double Yield { get; set; }

        public ManufacturingOrderHeader()
        {
            DocumentId = 0;
            DocumentNo = 0;
            Series = 0;
            ItemCode = "";
            RevisionCode = "";
            Status = "";
            Quantity = 0;
            ActualQuantity = 0;
            InventoryUoM = "";
            RequiredDate = DateTime.MinValue;
            PlannedStartDate = DateTime.MinValue;
            PlannedEndDate = DateTime.MinValue;
            SchedulingMethod = "";
            WarehouseCode = "";
            DistributionRule1 = "";
            DistributionRule2 = "";
            DistributionRule3 = "";
            DistributionRule4 = "";
            DistributionRule5 = "";
            Project = "";
            Yield = 0;
        }
    }
}
