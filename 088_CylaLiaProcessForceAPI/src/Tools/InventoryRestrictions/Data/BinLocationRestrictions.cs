/*
 * Describes the limits on one bin location: its minimum and maximum quantity, whether it is a
 * receiving bin, and which items, item groups, units, batches and transactions it admits. The kind
 * of each limit is a value of one of the enums imported here. The struct only holds this data, and
 * no check against the limits is made in this file.
 */
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data.Enums;

namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data
{
  public struct BinLocationRestrictions
  {
    public int AbsEntry;
    public string BinLocationCode;
    public bool ReceiveBin;
    /// <summary>
    /// Both quantity bounds are copied exactly as given, with no test that the minimum is not above
    /// the maximum.
    /// </summary>
    public double MinQuantity;
    public double MaxQuantity;
    public ItemRestrictions ItemRestrictionType;
    public string ItemCode;
    public int ItemGroup;
    public string ItemGroupCode;
    public UomRestrictions UomRestrictionType;
    public int UomEntry;
    public string UomCode;
    public int UomGroup;
    public string UomGroupCode;
    public BatchRestrictions BatchRestrictionType;
    public TransactionRestrictions TransactionRestrictionType;


    /// <summary>
    /// Because this is a struct, an instance put in a list or passed to a method is copied.
    /// Changing the fields of that copy later leaves the stored value unchanged.
    /// </summary>
    public BinLocationRestrictions(int absEntry, string binLocationCode, bool receiveBin, double minQuantity,
      double maxQuantity, ItemRestrictions itemRestrictionType, string itemCode, int itemGroup, string itemGroupCode,
      UomRestrictions uomRestrictionType,
      int uomEntry, string uomCode, int uomGroup, string uomGroupCode, BatchRestrictions batchRestrictionType,
      TransactionRestrictions transactionRestrictionType)
    {
      AbsEntry = absEntry;
      BinLocationCode = binLocationCode;
      ReceiveBin = receiveBin;
      MinQuantity = minQuantity;
      MaxQuantity = maxQuantity;
      ItemRestrictionType = itemRestrictionType;
      ItemCode = itemCode;
      ItemGroup = itemGroup;
      ItemGroupCode = itemGroupCode;
      UomRestrictionType = uomRestrictionType;
      UomEntry = uomEntry;
      UomCode = uomCode;
      UomGroup = uomGroup;
      UomGroupCode = uomGroupCode;
      BatchRestrictionType = batchRestrictionType;
      TransactionRestrictionType = transactionRestrictionType;
    }
  }
}
