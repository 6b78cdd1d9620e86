/*
 * Item and warehouse pair with an int bin location and a hasBin flag.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack
{
    public class SerialWhsReqData
    {
        public string ItemCode { get; set; }
        public string WhsCode { get; set; }
        public int BinLocation { get; set; }
        public bool hasBin { get; set; }
    }
}
