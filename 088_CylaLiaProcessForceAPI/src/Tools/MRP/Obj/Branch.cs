/*
 * Carries a branch's code, numeric BPLID and default warehouse as settable values.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    /// <summary>Branch in SAP</summary>
    public class Branch : IBranch
    {
        public string DfltWhs { get; set; }

        public string BranchCode { get; set; }

        public int BPLID { get; set; }
    }
}
