/*
 * Declares twelve public string constants under descriptive names so their literal values live in
 * one place; the class holds nothing else.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal class MaintenanceOrderChild
    {
        public const string Tasks = "CT_PF_MTR1";
        public const string Checklists = "CT_PF_MTR2";
        public const string Materials = "CT_PF_MTR3";
        public const string Tools = "CT_PF_MTR4";
        public const string Attachments = "CT_PF_MTR5";
        public const string Activities = "CT_PF_MTR6";
        public const string Documents = "CT_PF_MTR7";
        public const string RouteMaintenanceOrders = "CT_PF_MTR8";
        public const string RouteTasks = "CT_PF_MTR9";
        /// <summary>
        /// From the tenth value on, the underscore before the number is dropped, so every value
        /// here stays ten characters long.
        /// </summary>
        public const string RouteChecklists = "CT_PFMTR10";
        public const string RouteMaterials = "CT_PFMTR11";
        public const string RouteTools = "CT_PFMTR12";
    }
}
