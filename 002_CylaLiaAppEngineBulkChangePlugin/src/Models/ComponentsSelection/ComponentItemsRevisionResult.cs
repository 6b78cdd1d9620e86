/*
 * Pairs a component type with an item's code, name and revision.
 */
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.ComponentsSelection
{
    public class ComponentItemsRevisionResult
    {
        public ManufacturingComponentType ComponentType { get; set; }

        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string Revision { get; set; }
    }
}
