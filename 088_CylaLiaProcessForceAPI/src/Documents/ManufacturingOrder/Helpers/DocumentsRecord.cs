/*
 * Holds a flat set of settable values with no logic of its own; each property keeps its type
 * default (zero or null) until assigned.
 */
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers
{
    /// <summary>
    /// Being internal, it can only be created and read by code in the same assembly.
    /// </summary>
    internal class DocumentsRecord
    {
        public int DocEntry { get; set; }
        public int OperationEntry { get; set; }
        public int OperationDocNum { get; set; }
        public int DocSeries { get; set; }
        /// <summary>
        /// Entry, type and line values come in matching groups here and for base, adjust and pick,
        /// but nothing in the class requires a group to be filled together.
        /// </summary>
        public string OperationType { get; set; }
        public int OperationLine { get; set; }
        public int BaseOperationEntry { get; set; }
        public string BaseOperationType { get; set; }
        public int BaseOperationLine { get; set; }
        public string ItemCode { get; set; }
        public string ItemType { get; set; }
        public int ItemLine { get; set; }
        /// <summary>
        /// Quantity and ResidualQty are doubles, so sums and comparisons of them can carry
        /// floating-point rounding.
        /// </summary>
        public double Quantity { get; set; }
        public string WarehouseCode { get; set; }
        public int AdjustOperationEntry { get; set; }
        public string AdjustOperationType { get; set; }
        public int AdjustOperationLine { get; set; }
        public int TimeEntry { get; set; }
        public int LineNum { get; set; }
        public int PickEntry { get; set; }
        public string PickType { get; set; }
        public int PickLine { get; set; }
        public int SetlTransId { get; set; }
        public int RevTransId { get; set; }
        public double ResidualQty { get; set; }
    }
}
