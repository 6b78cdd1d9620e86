using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Vendors;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    /// <summary>
    /// What SupplyDataLoader reads for a planning run: the items' preferred vendors and the vendors
    /// by card code.
    /// </summary>
    public class SupplyData
    {
        public List<IPreferredVendors> PreferedVendors { get; set; }
        public Dictionary<string, Vendor> SupplyerData { get; set; }
    }
}
