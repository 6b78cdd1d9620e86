/*
 * Revision status filter for bulk changes; All is 0, so it is the default.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum BulkChangeRevisionStatus
    {
        All = 0,
        Active = 1,
        BeingPhrasedOut = 2,
        Engineering = 3,
        Obsolete = 4,
    }
}
