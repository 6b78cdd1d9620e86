/*
 * Describes the batch number sub-lines of a bean, with per-batch dates, identifiers, location,
 * notes and quantity, plus a read-only Locked flag, a total quantity and a step that adds the
 * batch to references.
 */
using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.Core2.Beans
{
    public interface IBatchNumbers : IUDOSubLine
    {
        DateTime AddmisionDate { get; set; }
        string BatchNumber { get; set; }
        DateTime ExpiryDate { get; set; }
        string InterialSerialNumber { get; set; }
        string Location { get; set; }
        string manufacturerSerialNumber { get; set; }
        DateTime ManufacturingDate { get; set; }
        string Notes { get; set; }
        double Quantity { get; set; }
        bool Locked { get; }
        double TotalQuantity();
        void AddBatchToReferences();

    }
}
