/*
 * Two-valued enum with fixed numbers: Document is 0, MRP is 1.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP
{
    public enum Source
    {
        Document = 0,
        MRP=1
    }
}
