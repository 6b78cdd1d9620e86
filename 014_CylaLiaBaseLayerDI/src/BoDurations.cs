/*
 * Duration units: minutes 0, hours 1, days 2, and seconds at -1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDurations
    {
        du_Minuts = 0,
        du_Hours = 1,
        du_Days = 2,
        du_Seconds = -1,
    }
}
