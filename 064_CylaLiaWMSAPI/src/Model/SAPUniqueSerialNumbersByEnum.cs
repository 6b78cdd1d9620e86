/*
 * Setting values for unique serial numbers; no member has the value 1.
 */
namespace CylaLia.WMS.API.Model
{
    public enum SAPUniqueSerialNumbersByEnum
    {
        None = 0,
        ManufacturerSerialNumber = 2,
        SerialNumber = 3,
        LotNumber = 4
    }
}
