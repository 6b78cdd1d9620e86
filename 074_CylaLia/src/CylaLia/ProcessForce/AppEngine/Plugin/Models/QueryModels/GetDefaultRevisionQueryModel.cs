/*
 * Holds a single item code string that is neither validated nor trimmed on assignment.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    public class GetDefaultRevisionQueryModel
    {
        public string ItemCode { get; set; }
    }
}
