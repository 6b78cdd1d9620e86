/*
 * Pairs an item code with its item group and with its unit of measure and unit group, each given
 * both as a number and as a code, in one value built by the constructor.
 */
namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data
{
  public struct ItemsExtendedData
  {
    public string ItemCode;
    public int ItemGroup;
    public string ItemGroupCode;
    public int UomEntry;
    public string UomCode;
    public int UomGroup;
    public string UomGroupCode;

    /// <summary>
    /// An instance made with default instead of this constructor keeps null codes and zero numbers.
    /// </summary>
    public ItemsExtendedData(string itemCode, int itemGroup, string itemGroupCode, int uomEntry,
      string uomCode, int uomGroup, string uomGroupCode)
    {
      ItemCode = itemCode;
      ItemGroup = itemGroup;
      ItemGroupCode = itemGroupCode;
      UomEntry = uomEntry;
      UomCode = uomCode;
      UomGroup = uomGroup;
      UomGroupCode = uomGroupCode;
    }
  }
}
