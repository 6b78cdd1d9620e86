/*
 * Receipt printing: always 0, only when adding 1, never 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPrintReceiptEnum
    {
        boprcAlways = 0,
        boprcOnlyWhenAdding = 1,
        boprcNo = 2,
    }
}
