/*
 * Records one movement of an item revision, in a given unit, for a bin in a warehouse. Which way
 * the stock moves is held as an InventoryDirection value.
 */
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data.Enums;

namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data
{
  public struct BinLocationTransfer
  {
    public string ItemCode;
    public string Revision;
    public int UomEntry;
    public string UomCode;
    public string WhsCode;
    public int BinAbsEntry;
    /// <summary>
    /// The quantity is stored as passed, with no check on its sign or size.
    /// </summary>
    public double Quantity;
    public InventoryDirection Direction;


    public BinLocationTransfer(string itemCode, string revision, int uomEntry,
      string uomCode, string whsCode, int binAbsEntry, double quantity, InventoryDirection direction)
    {
      ItemCode = itemCode;
      Revision = revision;
      UomEntry = uomEntry;
      UomCode = uomCode;
      WhsCode = whsCode;
      BinAbsEntry = binAbsEntry;
      Quantity = quantity;
      Direction = direction;
    }
  }
}
