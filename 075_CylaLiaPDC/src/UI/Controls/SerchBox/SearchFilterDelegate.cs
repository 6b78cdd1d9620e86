namespace CylaLia.PDC.UI.Controls.SerchBox
{
    /// <summary>
    /// The filter a search box applies to each item of its list: whether the item matches the typed phrase
    /// (for example ReasonRepresentation.ChangeSearchReasonFilter(string, object)).
    /// </summary>
    public delegate bool searchFilterDelegate(string searchPhrase, object item);
}
