/*
 * Item facts used during counting: names, unit of measure, whether the item has a UoM group,
 * quantity by warehouse and bin, and bin code lookup.
 */
using System;

namespace CylaLia.WMS.API.Services.InventoryCounting.ItemDetails
{
    public interface IItemDetails
    {
        String ItemName { get; }
        String Uom { get; }
        String UomName { get; }
        bool HasUoMGroup { get; }
        decimal GetQtyInWhs(String whs, String binAbs);
        string GetBinCode(String binAbs);
    }
}
