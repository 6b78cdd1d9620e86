/*
 * A single workflow choice, LocationNextCreation (0), which is also the type's default value.
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents.Enums
{
    public enum StepsNewHUWorkflowWithBinEnum
    {
        [Description("Bin selection -> SU creation")]
        LocationNextCreation
    }
}
