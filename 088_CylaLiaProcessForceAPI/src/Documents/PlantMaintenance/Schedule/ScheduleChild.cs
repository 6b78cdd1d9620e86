/*
 * Holds table name constants for the schedule document's child collections, one compile-time
 * string per collection.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    public class ScheduleChild
    {
        public const string ServicedMIs = "CT_PF_PMS1";
        public const string Tasks = "CT_PF_PMS2";
        public const string Checklists = "CT_PF_PMS3";
        public const string RouteTemplates = "CT_PF_PMS4";
        public const string RouteTasks = "CT_PF_PMS5";
        public const string RouteChecklists = "CT_PF_PMS6";
        public const string RouteMaterials = "CT_PF_PMS7";
        public const string RouteTools = "CT_PF_PMS8";

        public const string Materials = "CT_PF_PMS9";
        /// <summary>
        /// These two names drop the underscore after PF, which keeps every name here at ten
        /// characters.
        /// </summary>
        public const string Tools = "CT_PFPMS10";
        public const string Attachments = "CT_PFPMS11";
    }
}
