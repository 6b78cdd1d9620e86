/*
 * Holds one stock quantity of an item at a given revision, batch and unit of measure in one bin of
 * a warehouse, alongside the item's group and unit group, as a plain value filled by a single
 * constructor call.
 */
namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data
{
  public struct BinLocationQuantity
  {
    public string ItemCode;
    public string Revision;
    public int ItemGroup;
    public string ItemGroupCode;
    public int UomEntry;
    public string UomCode;
    public int UomGroup;
    public string UomGroupCode;
    public string WhsCode;
    public int BinAbsEntry;
    public string Batch;
    /// <summary>
    /// Stored as a double, so quantities with fractions fit, but sums of many of them can gather
    /// rounding error.
    /// </summary>
    public double Quantity;


    /// <summary>
    /// Every field has to be passed here; default(BinLocationQuantity) leaves the strings null and
    /// the numbers zero instead.
    /// </summary>
    public BinLocationQuantity(string itemCode, string revision, int itemGroup, string itemGroupCode, int uomEntry,
      string uomCode, int uomGroup, string uomGroupCode, string whsCode, int binAbsEntry, string batch, double quantity)
    {
      ItemCode = itemCode;
      Revision = revision;
      ItemGroup = itemGroup;
      ItemGroupCode = itemGroupCode;
      UomEntry = uomEntry;
      UomCode = uomCode;
      UomGroup = uomGroup;
      UomGroupCode = uomGroupCode;
      WhsCode = whsCode;
      BinAbsEntry = binAbsEntry;
      Batch = batch;
      Quantity = quantity;
    }
  }
}
