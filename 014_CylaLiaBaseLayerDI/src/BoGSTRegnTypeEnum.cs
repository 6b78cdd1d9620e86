/*
 * Six GST registration types numbered 1 to 6, so the zero default has no name.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoGSTRegnTypeEnum
    {
        gstRegularTDSISD = 1,
        gstCasualTaxablePerson = 2,
        gstCompositionLevy = 3,
        gstGoverDepartPSU = 4,
        gstNonResidentTaxablePerson = 5,
        gstUNAgencyEmbassy = 6,
    }
}
