/*
 * Same names and values as the RollOver ValuationMethod, so a cast by number keeps the member
 * name.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    public enum ValuationMethod
    {
        Standard = 0,
        MovingAverage = 1,
        Fifo = 2,
        BatchOrSerialNo = 3,
        Unknown = 4
    }
}
