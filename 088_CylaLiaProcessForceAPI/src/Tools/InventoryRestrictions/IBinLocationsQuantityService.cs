/*
 * Contract that takes bin restriction records and returns BinLocationQuantity records for those
 * bins.
 */
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions
{
    public interface IBinLocationsQuantityService
    {
        IEnumerable<BinLocationQuantity> GetQuantityForBins(IEnumerable<BinLocationRestrictions> binLocationRestrictions);
    }
}
