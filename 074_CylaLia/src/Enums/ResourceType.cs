/*
 * Resource kinds coded 1 to 4: machine, labour, tool and subcontractor.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ResourceType
    {
        Machine = 1,
        Labour = 2,
        Tool = 3,
        Subcontractor = 4
    }
}
