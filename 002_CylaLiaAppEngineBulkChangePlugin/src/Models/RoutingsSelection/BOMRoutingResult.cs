/*
 * Holds one routing found on a bill of materials: the BOM's code, item and revision, the routing's
 * code and name, and a line number.
 */
namespace CylaLia.AppEngine.BulkChangePlugin.Models.RoutingsSelection
{
    public class BOMRoutingResult
    {
        public string BOMCode { get; set; }
        public string BOMItemCode { get; set; }
        public string BOMRevision { get; set; }
        public string RoutingCode { get; set; }
        public string RoutingName { get; set; }
        public int LineNum { get; set; }
    }
}
