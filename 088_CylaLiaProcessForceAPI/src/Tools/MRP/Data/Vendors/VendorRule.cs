/*
 * Holds one vendor's rule: card code, address, shipping type, priority, the two lead-time spans
 * and whether to sum with the base lead time.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Vendors
{
    using System;

    public class VendorRule
    {
        public string CardCode { get; set; }

        public string Address { get; set; }

        public int ShippingType { get; set; }

        public int Priority { get; set; }

        public bool IsSumarizeWithBaseLeadTime { get; set; }

        public TimeSpan LeadTime { get; set; }

        public TimeSpan ILeadTime { get; set; }
    }
}
