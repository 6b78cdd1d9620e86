/*
 * Six distribution codes, None at 0 through LineTotal at 5.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoAeDistMthd
    {
        aed_None = 0,
        aed_Quantity = 1,
        aed_Volume = 2,
        aed_Weight = 3,
        aed_Equally = 4,
        aed_LineTotal = 5,
    }
}
