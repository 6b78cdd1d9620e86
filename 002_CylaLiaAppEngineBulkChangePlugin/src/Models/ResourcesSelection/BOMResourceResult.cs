/*
 * Holds one resource found on a bill of materials, given by BOM code, item and revision, routing,
 * and operation sequence and code. RtgOprCode and RtgOprRscCode are integers, like
 * LocationRtgOprCode and LocationRtgOprRscCode in BCResources.
 */
namespace CylaLia.AppEngine.BulkChangePlugin.Models.ResourcesSelection
{
    public class BOMResourceResult
    {
        public string BOMCode { get; set; }
        public string BOMItemCode { get; set; }
        public string BOMRevision { get; set; }
        public string RoutingCode { get; set; }
        public string RoutingName { get; set; }
        public int OperationSequence { get; set; }
        public string OperationCode { get; set; }
        public string OperationName { get; set; }
        public string ResourceCode { get; set; }
        public string ResourceName { get; set; }
        public int RtgOprCode { get; set; }
        public int RtgOprRscCode { get; set; }
        public int LineNum { get; set; }
    }
}
