/*
 * Holds one item code string, which stays null until it is assigned.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    public class GetAlternativeOriginsQueryModel
    {
        public string ItemCode { get; set; }
    }
}
