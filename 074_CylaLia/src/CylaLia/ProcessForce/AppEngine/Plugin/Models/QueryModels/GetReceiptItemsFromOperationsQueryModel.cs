namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    using System.Collections.Generic;

    /// <summary>
    /// Pairs a Docentry integer with a sequence of OprlineNUms values that is stored by reference
    /// as given, so a lazy sequence is not materialised here.
    /// </summary>
    public class GetReceiptItemsFromOperationsQueryModel
    {
        public int Docentry { get; set; }

        public IEnumerable<int> OprlineNUms { get; set; }
    }
}
