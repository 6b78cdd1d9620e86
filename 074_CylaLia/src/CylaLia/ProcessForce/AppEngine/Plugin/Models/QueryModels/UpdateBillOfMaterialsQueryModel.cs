namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Pairs an item code with a RevCode string, and neither value is checked on assignment.
    /// </summary>
    public class UpdateBillOfMaterialsQueryModel
    {
        public string ItemCode { get; set; }

        public string RevCode { get; set; }
    }
}
