/*
 * Database column types with explicit codes; an int cast gives these codes, not the declaration
 * positions.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Data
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
        TableType = 23
    }
}
