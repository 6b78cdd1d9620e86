/*
 * Document type number used for WMS stock counting objects.
 */
namespace CylaLia.WMS.API.BusinessObjects
{
    public enum BODocType
    {
        WMSStockCounting = 1999000001
    }
}
