/*
 * Input naming an item, its classification and how many serials are requested.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack
{
    public class SerialRequiredData
    {
        public string ItemCode { get; set; }
        public string Classification { get; set; }
        public int NumberOfSerials { get; set; }


    }
}
