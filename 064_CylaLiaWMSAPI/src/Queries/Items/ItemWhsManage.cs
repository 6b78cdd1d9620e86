/*
 * Plain data holder pairing an item and warehouse with a manage-type string.
 */
namespace CylaLia.WMS.API.Queries.Items
{
    public class ItemWhsManage
    {
        public string ItemCode;
        public string WhsCode;
        public string ManageType;
    }
}
