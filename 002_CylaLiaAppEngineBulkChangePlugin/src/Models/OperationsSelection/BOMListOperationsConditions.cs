/*
 * Query input naming a routing code and an operation code, together with a list of bill of
 * materials codes.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.OperationsSelection
{
    public class BOMListOperationsConditions
    {
        public List<string> BOMsCodesList { get; set; }
        public string RoutingCode { get; set; }
        public string OperationCode { get; set; }
    }
}
