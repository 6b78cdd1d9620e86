/*
 * Daily, weekly and monthly views, coded 1 to 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ViewType
    {
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
    }
}
