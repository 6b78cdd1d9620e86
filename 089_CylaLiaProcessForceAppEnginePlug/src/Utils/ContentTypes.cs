/*
 * Holds string constants used as content type identifiers.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Utils
{
    public class ContentTypes
    {
        public const string ItemDetails = "CT_PF_ItemDetails";
        public const string ItemMasterData = "4";
        public const string Warehouse = "64";
    }
}
