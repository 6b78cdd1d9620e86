/*
 * Rule kinds for barcode processing: replace, regular expression or SQL.
 */
namespace CylaLia.WMS.API.Barcoder.Enums
{
    public enum BarcodeRuleTypeEnum
    {
        Replace,
        Regexp,
        SQL
    }
}
