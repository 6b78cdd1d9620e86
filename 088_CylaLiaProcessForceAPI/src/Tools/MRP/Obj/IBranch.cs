/*
 * Branch record: code, numeric BPLID and default warehouse.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public interface IBranch
    {
        string DfltWhs { get; set; }
        string BranchCode { get; set; }
        int BPLID { get; set; }
    }
}
