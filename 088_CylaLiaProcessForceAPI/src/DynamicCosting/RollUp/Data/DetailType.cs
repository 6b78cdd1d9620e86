/*
 * Detail sources. Each plain kind sits at an even value and its WithNoRollUp variant at the next
 * odd value; for example, Manual is 4 and ManualWithNoRollUp is 5.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal enum DetailType
    {
        Automatic               = 0,
        AutomaticWithNoRollUp   = 1,
        PriceList               = 2,
        PriceListWithNoRollUp   = 3,
        Manual                  = 4,
        ManualWithNoRollUp      = 5,
        Unknown                 = 6
    }
}
