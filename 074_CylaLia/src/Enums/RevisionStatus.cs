/*
 * Revision states coded 1 to 4, with the same codes as BulkChangeRevisionStatus minus All.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum RevisionStatus
    {
        Active = 1,
        BeingPhrasedOut = 2,
        Engineering = 3,
        Obsolete = 4,
    }
}
