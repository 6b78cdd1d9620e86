/*
 * Describes batch rows as an IUDOSubLine, so Count, Add, Remove and SetCurrentLine come from that
 * interface and sit beside the batch properties. Locked and BinAllocated have no setter, and
 * TotalQuantity is a method rather than a property.
 */
using System;

namespace CylaLia.ProcessForce.API.Core
{
    public interface IBatchNumbers : IUDOSubLine
    {
        #region Properties

        DateTime AddmisionDate { get; set; }
        
        string BatchNumber { get; set; }

        DateTime ExpiryDate { get; set; }

        string InterialSerialNumber { get; set; }

        string Location { get; set; }

        string manufacturerSerialNumber { get; set; }

        DateTime ManufacturingDate { get; set; }

        string Notes { get; set; }

        double Quantity { get; set; }
        #endregion
        bool Locked { get; }
        double TotalQuantity();
        void AddBatchToReferences();
        #region Properties from DB

        double BinAllocated { get; }
        #endregion
    }
}
