/*
 * Holds one item code string, and nothing here checks it for null or empty values.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    public class GetDefaultOriginQueryModel
    {
        public string ItemCode { get; set; }
    }
}
