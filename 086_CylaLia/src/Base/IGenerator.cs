/*
 * Contract for filling batch numbers on a BusinessItem and producing serial numbers for an item
 * code, with a settable WMSConnection.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Connection;

namespace CylaLia.Base
{
    public interface IGenerator
    {
        BusinessItem GenerateBatchNumber(BusinessItem bi);
        string GenerateSerialNumber(string itemCode, string classification="");
        WMSConnection Connection { get; set; }

    }
}
