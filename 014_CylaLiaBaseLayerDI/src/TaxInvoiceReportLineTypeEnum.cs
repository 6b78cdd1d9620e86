/*
 * Line kinds of a tax invoice report, numbered 1 to 4, so no member has the default value 0.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TaxInvoiceReportLineTypeEnum
    {
        LineOfBusinessPlace = 1,
        LineOfBusinessPartner = 2,
        LineOfDocument = 3,
        LineOfItem = 4
    }
}
