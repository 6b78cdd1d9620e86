/*
 * Input object giving an item's classification, its revision code and name, a mor document number,
 * and how many batches are requested.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack
{
    public class BatchRequiredData
    {
        public string ItemCode { get; set; }
        public string Classification { get; set; }
        public string RevisionCode { get; set; }
        public string RevisionName { get; set; }
        public string MorDocNum { get; set; }
        public int NrOfBatches { get; set; }
    }
}
