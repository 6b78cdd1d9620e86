/*
 * Read-only view of one WMS activity, linking a transaction GUID string to a storage-unit code,
 * SSCC, item and base document line.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public interface IWMSActivity
    {
        string TransactionGuid { get; }
        string SUCode { get; }
        string SSCC { get; }
        string ItemCode { get; }
        int BaseDocEntry { get; }
        int BaseDocLineNum { get; }
    }
}
