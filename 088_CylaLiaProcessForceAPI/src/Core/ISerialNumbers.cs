/*
 * Describes serial number rows as an IUDOSubLine, so Count, Add, Remove and SetCurrentLine come
 * from that interface. Besides dates, a warranty range and notes, it holds bin data: BinAbsEntry
 * can be set, while BinCode and Locked are read-only.
 */
using System;

namespace CylaLia.ProcessForce.API.Core
{
    public interface ISerialNumbers : IUDOSubLine
    {
        #region Properties
        string BatchID { get; set; }
        string Revision { get; set; }
        DateTime ExpiryDate { get; set; }
        
        string InterialSerialNumber { get; set; }
        string Location { get; set; }
        
        string manufacturerSerialNumber { get; set; }
        
        DateTime ManufacturingDate { get; set; }
       
        string Notes { get; set; }
        #endregion
        bool Locked { get; }
       
        DateTime ReceptionDate { get; set; }

        int SystemSerialNumber { get; set; }

        DateTime WarrantyEnd { get; set; }

        DateTime WarrantyStart { get; set; }

        int TotalCount();

        int BinAbsEntry { get; set; }

        string BinCode { get; }
    }
}
