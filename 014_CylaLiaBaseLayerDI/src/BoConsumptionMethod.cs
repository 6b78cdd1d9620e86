/*
 * Consumption order: backward then forward is 0, forward then backward 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoConsumptionMethod
    {
        cm_BackwardForward = 0,
        cm_ForwardBackward = 1,
    }
}
