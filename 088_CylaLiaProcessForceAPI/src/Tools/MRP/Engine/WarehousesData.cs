/*
 * Holds warehouse and branch lists, a branch-enabled flag and a default warehouse as settable
 * properties behind IWarehousesData.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    public class WarehousesData : IWarehousesData
    {
        public List<Obj.WhsInfo> Warehouses { get; set; }
        public List<Obj.Branch> Branches { get; set; }
        public bool BranchEnabled { get; set; }
        public string DfltWhs { get; set; }
    }
}
