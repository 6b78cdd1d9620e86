/*
 * Database field kinds: alpha, memo, numeric, date, float, 0 to 4.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoFieldTypes
    {
        db_Alpha = 0,
        db_Memo = 1,
        db_Numeric = 2,
        db_Date = 3,
        db_Float = 4,
    }
}
