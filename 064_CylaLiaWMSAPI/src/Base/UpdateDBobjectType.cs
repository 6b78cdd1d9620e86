/*
 * Modes that set when database updates run, with fixed numeric values.
 */
namespace CylaLia.WMS.API.Base
{
    public enum UpdateDBobjectType
    {
        Scheduled = 0,
        NrOfTransactions = 1,
        Continous = 2,
    }
}
