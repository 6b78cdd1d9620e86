/*
 * Maps a checklist kind to the name of the user table that holds its checklist lines, as a static
 * lookup shared by the partial MaintenanceOrderTools class.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance;
using CylaLia.ProcessForce.API.Exceptions;
using Newtonsoft.Json.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        /// <summary>
        /// Each ChecklistKind member has its own case, so a newly added member returns an empty
        /// string until a case is written for it.
        /// </summary>
        private static string GetChecklistTableName(ChecklistKind checklistKind)
        {
            switch (checklistKind)
            {
                case ChecklistKind.TaskChecklist:
                    return "@CT_PF_TSK1";

                case ChecklistKind.MOTChecklist:
                    return "@CT_PF_MOT2";

                case ChecklistKind.MOTRouteChecklist:
                    return "@CT_PF_MOT8";

                case ChecklistKind.MOChecklist:
                    return "@CT_PF_MTR2";

                case ChecklistKind.MORouteChecklist:
                    return "@CT_PF_MTR10";

                case ChecklistKind.ScheduleChecklist:
                    return "@CT_PF_PMS3";

                case ChecklistKind.ScheduleRouteChecklist:
                    return "@CT_PF_PMS6";

                // Any unlisted value, including integers cast to ChecklistKind, yields an empty
                // string rather than an exception.
                default:
                    return "";
            }
        }
    }
}
