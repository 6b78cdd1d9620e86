/*
 * Holds the values of one line of a manufacturing order as a flat set of settable properties. It
 * repeats the header's item, revision, warehouse, distribution rule, project and yield fields. Its
 * constructor starts text at an empty string, numbers at zero and both dates at DateTime.MinValue,
 * so no property is null on a new instance.
 */
using System;

namespace CylaLia.ProcessForce.API.Synchronization.ProductionOrder.Data
{
    /// <summary>
    /// It is internal to its assembly because it has no access modifier. LineNo and SequenceNo both
    /// start at zero, so two new lines cannot be told apart until a caller sets them.
    /// </summary>
    class ManufacturingOrderLine
    {
        public string LineType { get; set; }
        public int LineNo { get; set; }
        public int SequenceNo { get; set; }
        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }
        public double ResultQuantity { get; set; }
        public double BatchResultQuantity { get; set; }
        public string InventoryUoM { get; set; }
        public string Type { get; set; }
        public string IssueType { get; set; }
        public double Quantity { get; set; }
        public double PlannedQuantity { get; set; }
        public double ActualQuantity { get; set; }
        public string WarehouseCode { get; set; }
        public string ManageType { get; set; }
        public string DistributionRule1 { get; set; }
        public string DistributionRule2 { get; set; }
        public string DistributionRule3 { get; set; }
        public string DistributionRule4 { get; set; }
        public string DistributionRule5 { get; set; }
        public string Project { get; set; }
        public double Yield { get; set; }
        /// <summary>
        /// An unset StartDate or EndDate reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public ManufacturingOrderLine()
        {
            LineType = "";
            LineNo = 0;
            SequenceNo = 0;
            ItemCode = "";
            RevisionCode = "";
            ResultQuantity = 0;
            BatchResultQuantity = 0;
            InventoryUoM = "";
            Type = "";
            IssueType = "";
            Quantity = 0;
            PlannedQuantity = 0;
            ActualQuantity = 0;
            WarehouseCode = "";
            ManageType = "";
            DistributionRule1 = "";
            DistributionRule2 = "";
            DistributionRule3 = "";
            DistributionRule4 = "";
            DistributionRule5 = "";
            Project = "";
            Yield = 0;
            StartDate = DateTime.MinValue;
            EndDate = DateTime.MinValue;
        }
    }
}
