/*
 * Contract loading ItemsExtendedData for the transfers to check, given the bin restrictions
 * alongside them.
 */
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions
{
    public interface IItemsDataService
    {
        IEnumerable<ItemsExtendedData> GetExtendedItemsData(IEnumerable<BinLocationTransfer> dataToCheck, IEnumerable<BinLocationRestrictions> restrictions);
    }
}
