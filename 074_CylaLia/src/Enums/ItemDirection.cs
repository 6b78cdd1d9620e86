/*
 * Mixed-case In and Out, coded 1 and 2, as a separate type from Directiontype with the same
 * values.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ItemDirection
    {
        In = 1,
        Out = 2
    }
}
