namespace CylaLia.ProcessForce.API.Enumerators
{
   /// <summary>
   /// Only the first member is set explicitly, so ItemCosting is 2 and Dynamic is 3; inserting a
   /// member would shift the later values.
   /// </summary>
   public enum ReceiptEvaluationType
    {
        Costing=1,
        ItemCosting,
        Dynamic,
        // Evaluation of co-products and scraps at the item's standard cost or latest price.
        Standard,
        LatestPrice
    }
}
