namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    /// <summary>
    /// Pairs an item code with a revision code; both are plain strings and null until set.
    /// </summary>
    public class GetItemNameAndRevisonNameQueryModel
    {
        public string ItemCode { get; set; }

        public string RevisionCode { get; set; }
    }
}
