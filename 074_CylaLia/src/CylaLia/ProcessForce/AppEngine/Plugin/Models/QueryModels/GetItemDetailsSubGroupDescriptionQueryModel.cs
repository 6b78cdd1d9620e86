namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Pairs a GrpCode string with an integer line number that defaults to zero.
    /// </summary>
    public class GetItemDetailsSubGroupDescriptionQueryModel
    {
        public string GrpCode { get; set; }

        public int LineNum { get; set; }
    }
}
