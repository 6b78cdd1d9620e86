/*
 * Holds string constants that name the child tables of a maintenance order template, one for each
 * child collection, from tasks through route tools.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
        internal class MaintenanceOrderTemplateChild
        {
                public const string Tasks = "CT_PF_MOT1";
                public const string Checklists = "CT_PF_MOT2";
                public const string Materials = "CT_PF_MOT3";
                public const string Tools = "CT_PF_MOT4";
                public const string Attachments = "CT_PF_MOT5";
                public const string RouteTemplates = "CT_PF_MOT6";
                public const string RouteTasks = "CT_PF_MOT7";
                public const string RouteChecklists = "CT_PF_MOT8";
                public const string RouteMaterials = "CT_PF_MOT9";
                /// <summary>
                /// Nine names share the CT_PF_MOT prefix plus a digit, while this one reads
                /// CT_PFMOT10.
                /// </summary>
                public const string RouteTools = "CT_PFMOT10";
        }
}
