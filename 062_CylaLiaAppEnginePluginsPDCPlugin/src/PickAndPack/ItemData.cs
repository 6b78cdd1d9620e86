/*
 * Names an item, revision and warehouse, plus an int bin location and a HasBin flag.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack
{
    public class ItemData
    {
        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }
        public string WhsCode { get; set; }
        public int BinLocation { get; set; }
        public bool HasBin { get; set; }
    }
}
