/*
 * Plain holder for warehouse rows, branch rows, the branch-enabled flag and the company default
 * warehouse code, all filled in one go by WhsDataLoader.LoadData.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Implementations
{
    public class WarehousesData : IWarehousesData
    {
        public List<WhsInfo> Warehouses
        {
            get;
            set;
        }

        public List<Branch> Branches
        {
            get;
            set;
        }

        public bool BranchEnabled
        {
            get;
            set;
        }

        public string DfltWhs
        {
            get;
            set;
        }
    }
}
