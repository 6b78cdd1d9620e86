/*
 * Pairs an integer document entry with a line ID; both are zero until set.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    public class GetAltResourcesBasedOnMORQueryModel
    {
        public int DocEntry { get; set; }

        public int LineID { get; set; }
    }
}
