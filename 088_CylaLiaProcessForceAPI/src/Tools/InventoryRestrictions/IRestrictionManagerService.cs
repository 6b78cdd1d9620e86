/*
 * Contract for the restriction check: returns a bool and must also assign a Result through its out
 * parameter.
 */
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions
{
    public interface IRestrictionManagerService
    {
        bool CheckRestrictions(IEnumerable<BinLocationTransfer> dataToCheck, out Result result);
    }
}
