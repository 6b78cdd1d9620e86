namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds one resource code string, RscCode, with no validation.
    /// </summary>
    public class GetOpenedDownTimeForResourcesQueryModel
    {
        public string RscCode { get; set; }
    }
}
