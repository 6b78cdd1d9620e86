/*
 * Query input giving a component type, item code and revision, plus a list of bill of materials
 * codes.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.ComponentsSelection
{
    public class BOMListComponentsConditions
    {
        public ManufacturingComponentType ComponentType { get; set; }
        public string ItemCode { get; set; }
        public string Revision { get; set; }
        public List<string> BOMsCodesList { get; set; }
    }
}
