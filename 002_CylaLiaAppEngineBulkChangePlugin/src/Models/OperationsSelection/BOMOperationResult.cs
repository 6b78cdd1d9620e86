/*
 * Holds one operation found on a bill of materials: the BOM's code, item and revision, the
 * routing's code and name, the operation's sequence, code and name, and a line number.
 */
namespace CylaLia.AppEngine.BulkChangePlugin.Models.OperationsSelection
{
    public class BOMOperationResult
    {
        public string BOMCode { get; set; }
        public string BOMItemCode { get; set; }
        public string BOMRevision { get; set; }
        public string RoutingCode { get; set; }
        public string RoutingName { get; set; }
        public int OperationSequence { get; set; }
        public string OperationCode { get; set; }
        public string OperationName { get; set; }
        public int LineNum { get; set; }
    }
}
