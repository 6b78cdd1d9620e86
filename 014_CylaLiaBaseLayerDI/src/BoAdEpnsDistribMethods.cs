/*
 * Distribution method codes zero to five; zero is None, five is row total.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoAdEpnsDistribMethods
    {
        aedm_None = 0,
        aedm_Quantity = 1,
        aedm_Volume = 2,
        aedm_Weight = 3,
        aedm_Equally = 4,
        aedm_RowTotal = 5,
    }
}
