/*
 * Describes a vendor for MRP planning: its card code, lead times, default delivery slot, priority,
 * shipping type, addresses and rules. The constructor starts with empty address and rule lists.
 * Callers fill Addreses first, then call Init to resolve the default address into Addres.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Vendors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using PostSharp.Patterns.Diagnostics;

    [Log(AttributePriority = 1)]
    public class Vendor
    {
        public Vendor(string cc, string addr)
        {
            this.Addreses = new List<Data.Vendors.VendorAddress>();
            this.CardCode = cc;
            this.DfltAddress = addr;
            this.Rules = new List<VendorRule>();
        }

        public string CardCode { get; private set; }

        public TimeSpan LeadTime { get; set; }

        public TimeSpan InternalLeadTime { get; set; }

        public int DfltDelTimeSlot { get; set; }

        public string DfltAddress { get; set; }

        public VendorAddress Addres { get; private set; }

        public List<VendorAddress> Addreses { get; private set; }

        public List<VendorRule> Rules { get; set; }

        public int DfltPriority { get; internal set; }

        public int ShippingType { get; set; }

        public void Init()
        {
            // An empty or null DfltAddress skips the lookup and leaves Addres unchanged. Otherwise
            // a case-sensitive invariant match sets it, or sets null when no entry matches.
            if (!string.IsNullOrEmpty(this.DfltAddress))
            {
                this.Addres = this.Addreses.FirstOrDefault(p => p.Address.Equals(this.DfltAddress, StringComparison.InvariantCulture));
            }
        }
    }
}
