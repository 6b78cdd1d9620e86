/*
 * Holds one component found in a bill of materials: the BOM's code, item and revision, then the
 * component's type, item code, name, sequence, revision and line number.
 */
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.ComponentsSelection
{
    public class BOMComponentResult
    {
        public ManufacturingComponentType ComponentType { get; set; }
        public string BOMCode { get; set; }
        public string BOMItemCode { get; set; }
        public string BOMRevision { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public int Sequence { get; set; }
        public string Revision { get; set; }
        public int LineNum { get; set; }
    }
}
