/*
 * Gathers the fixed string names for the preferred vendors data: its UDO code, header and rows
 * table names, and a rows identifier.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    class PreferredVendorsConstants
    {
        #region DataSources

        public const string HeaderTableName = "CT_PF_OPVR";
        #endregion
        public const string UdoCode = "CT_PF_PrefVendors";
        public const string RowsTableName = "CT_PF_PVR1";
        public const string RowsId = "VendorsMtx";
    }
}
