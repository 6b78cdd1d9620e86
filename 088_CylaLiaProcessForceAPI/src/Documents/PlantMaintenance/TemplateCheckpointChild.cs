/*
 * Holds the names of the template checkpoint's two child tables as constants, one for finding rows
 * and one for checkpoint values.
 */
using CylaLia.ProcessForce.API.Core;
using CR = CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance
{
    namespace TemplateCheckpoint
    {
        class TemplateCheckpointChild
        {
            /// <summary>
            /// Its TCH1 part matches the TCH1_RowNo row number column that the Findings collection
            /// uses.
            /// </summary>
            public const string Findings = "CT_PF_TCH1";
            public const string CheckPointValues = "CT_PF_TCH2";
        }
    }
}
