/*
 * Text overflow handling: allow overflow, adjust to cell, divide into rows.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoLineBreakEnum
    {
        rlsAllowOverflow = 0,
        rlsAdjustToCell = 1,
        rlsDivideIntoRows = 2,
    }
}
