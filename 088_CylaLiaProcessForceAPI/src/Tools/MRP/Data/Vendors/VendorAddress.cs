/*
 * Holds one vendor address's text with its own lead times and default delivery time slot.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Vendors
{
    using System;

    public class VendorAddress
    {
        public string Address { get; set; }

        public TimeSpan LeadTime { get; set; }

        public TimeSpan InternalLeadTime { get; set; }

        public int DfltDelTimeSlot { get; set; }
    }
}
