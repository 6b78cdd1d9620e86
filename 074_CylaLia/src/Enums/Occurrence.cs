/*
 * Occurrence units coded 1 to 5, with None at 1.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum Occurrence
    {
        None = 1,
        Year = 2,
        Month = 3,
        Week = 4,
        Day = 5
    }
}
