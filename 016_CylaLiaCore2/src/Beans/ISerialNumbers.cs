/*
 * Describes the serial number sub-lines of a bean, with a batch ID, serial identifiers, location
 * and notes, plus reception, manufacturing, expiry and warranty dates, a read-only Locked flag and
 * a total count.
 */
using System;

namespace CylaLia.Core2.Beans
{
    public interface ISerialNumbers : IUDOSubLine
    {
        string BatchID { get; set; }
        DateTime ExpiryDate { get; set; }
        string InterialSerialNumber { get; set; }
        string Location { get; set; }
        string manufacturerSerialNumber { get; set; }
        DateTime ManufacturingDate { get; set; }
        string Notes { get; set; }
        bool Locked { get; }
        DateTime ReceptionDate { get; set; }
        int SystemSerialNumber { get; set; }
        DateTime WarrantyEnd { get; set; }
        DateTime WarrantyStart { get; set; }
        int TotalCount();
    }
}
