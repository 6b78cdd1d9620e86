namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds one item code string with no validation in the setter.
    /// </summary>
    public class GetItemDetailsSerialTemplateQueryModel
    {
        public string ItemCode { get; set; }
    }
}
