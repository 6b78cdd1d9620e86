/*
 * Contract holding settable lists of warehouses and branches, a flag telling whether branches are
 * enabled, and a default warehouse string.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    public interface IWarehousesData
    {
        List<WhsInfo> Warehouses { get; set; }
        List<Branch> Branches { get; set; }
        bool BranchEnabled { get; set; }
        string DfltWhs { get; set; }
        
    }

}
