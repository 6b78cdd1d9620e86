namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds the RtgCode string, which stays null until it is set.
    /// </summary>
    public class IsRoutingUsedQueryModel
    {
        public string RtgCode { get; set; }
    }
}
