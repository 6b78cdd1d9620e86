/*
 * Contract mapping a sequence of integer binAbs keys to their BinLocationRestrictions records.
 */
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions
{
    public interface IBinLocationsRestrictionService
    {
        IEnumerable<BinLocationRestrictions> GetBinRestrictions(IEnumerable<int> binAbs);
    }
}
