/*
 * Entry kinds coded 1 to 3, with NotSet at 1 rather than 0.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum EntryType
    {
        NotSet = 1,
        Reading = 2,
        Difference = 3,
    }
}
