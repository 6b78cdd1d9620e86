/*
 * Three GST tax categories with default values: Regular 0, NilRated 1, Exempt 2.
 */
using System.Reflection.Emit;


namespace CylaLia.BaseLayer.DI
{
    public enum GSTTaxCategoryEnum
    {
        gtc_Regular,
        gtc_NilRated,
        gtc_Exempt
    }
}
