namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds one BomCode string, which stays null until it is set.
    /// </summary>
    public class GetRevisionDetailsByBomCodeQueryModel
    {
        public string BomCode { get; set; }
    }
}
