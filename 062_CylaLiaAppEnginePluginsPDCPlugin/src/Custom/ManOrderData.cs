/*
 * Identifies a ManOrder by its document entry, together with an RscCode.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class ManOrderData
    {
        public int ManOrderDocEntry { get; set; }
        public string RscCode { get; set; }
    }
}
