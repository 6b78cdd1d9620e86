/*
 * Names the data interface kinds passed to GetDataInterface on the daily summary service.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum POSDailySummaryServiceDataInterfaces
    {
        posdssPOSDailySummary = 0,
        posdssPOSDailySummaryParams = 1
    }
}
