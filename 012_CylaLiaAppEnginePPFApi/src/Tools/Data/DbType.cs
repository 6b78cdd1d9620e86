/*
 * Parameter type codes with fixed, non-contiguous values, passed to the service's
 * command.AddParameter calls.
 */
namespace CylaLia.AppEngine.PPF.Api.Tools.Data
{
    public enum DbType
    {
        AlphaNum = 1,
        BigInt = 2,
        Date = 6,
        Decimal = 7,
        Double = 8,
        Integer = 9,
        NVarChar = 11,
        VarChar = 22,
        Time = 18,
        TableType = 23,
    }
}
