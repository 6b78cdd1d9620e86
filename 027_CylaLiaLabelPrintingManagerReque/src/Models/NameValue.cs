namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    /// <summary>
    /// A run parameter of the selected request as the details show it: its template parameter's name and value.
    /// </summary>
    public class NameValue
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
