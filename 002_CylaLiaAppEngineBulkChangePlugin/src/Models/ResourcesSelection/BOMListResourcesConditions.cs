/*
 * Query input with routing, operation and resource codes, plus a list of bill of materials codes.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.ResourcesSelection
{
    public class BOMListResourcesConditions
    {
        public List<string> BOMsCodesList { get; set; }
        public string RoutingCode { get; set; }
        public string OperationCode { get; set; }
        public string ResourceCode { get; set; }
    }
}
