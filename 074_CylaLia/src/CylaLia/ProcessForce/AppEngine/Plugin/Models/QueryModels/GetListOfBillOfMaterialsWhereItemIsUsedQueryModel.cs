namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Holds one item code string as its only settable parameter.
    /// </summary>
    public class GetListOfBillOfMaterialsWhereItemIsUsedQueryModel
    {
        public string ItemCode { get; set; }
    }
}
