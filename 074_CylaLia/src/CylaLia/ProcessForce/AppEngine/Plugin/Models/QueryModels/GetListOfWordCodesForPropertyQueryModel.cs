namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds one property code string, which stays null until it is assigned.
    /// </summary>
    public class GetListOfWordCodesForPropertyQueryModel
    {
        public string PropertyCode { get; set; }
    }
}
