/*
 * Query input holding one routing code and a list of bill of materials codes.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.RoutingsSelection
{
    public class BOMListRoutingsConditions
    {
        public List<string> BOMsCodesList { get; set; }
        public string RoutingCode { get; set; }
    }
}
