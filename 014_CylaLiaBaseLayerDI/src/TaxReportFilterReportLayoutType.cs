/*
 * Report layout choice: register book (0) or declaration (1).
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TaxReportFilterReportLayoutType
    {
        trfrlt_RegisterBookLayout,
        trfrlt_DeclarationLayout
    }
}
