/*
 * Choices for where returned delivery stock is placed: nowhere specific, the item's default bin in
 * the warehouse, the warehouse receiving bin, or the source bin of the delivery document.
 */
namespace CylaLia.Base.Enums
{
    using System.ComponentModel;

    public enum ReturnDeliveryLocationEnum
    {
        [Description("None")]
        None = 0,
        [Description("Default Bin for Item")]
        DefaultBinForItemAndWhs = 1,
        [Description("Warehouse receiving Bin Location")]
        WarehouseBinLocation = 2,
        [Description("Source Bin from Delivery document")]
        BinFromDeliveryDocument = 3,
    }
}
