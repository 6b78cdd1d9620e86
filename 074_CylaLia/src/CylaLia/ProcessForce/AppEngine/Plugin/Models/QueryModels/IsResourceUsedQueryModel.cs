namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds the RscCode string, which stays null until it is set.
    /// </summary>
    public class IsResourceUsedQueryModel
    {
        public string RscCode { get; set; }
    }
}
