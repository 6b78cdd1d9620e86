using CylaLia.PDC.Data.Model.PickAndPack.Selectors;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    /// <summary>
    /// A line of a pick receipt: the order's product, co-product or scrap line, its warehouse, and the batches
    /// or serial numbers it is received under.
    /// </summary>
    public class ReceiptPickLine : PickLine
    {
        public ReceiptPickLine(MaterialData item, BasePickPackManager manager) : base(item, manager)
        {
            // The item comes prepared (its warehouses and first blank batch or serial row: the manager's
            // ExecAddNewItem prepares it before the line is made).
            SelectorManager = new BatchReceiptSelector(item, this, manager);
            Validated = IsRowValidated();
        }

        /// <summary>
        /// A receipt line is valid when its quantity is not negative and its batch or serial rows carry it.
        /// </summary>
        public override bool IsRowValidated()
        {
            if (Item.LineQuantity < 0)
            {
                ValidationMessage = UI.Resources.Translations.Translations.CantReceiptNegativeQty;
                return false;
            }
            if (Item.ManagedBy != MaterialData.ItemManagedBy.None && SelectorManager != null &&
                (decimal)SelectorManager.PickedQuantity != (decimal)Item.LineQuantity)
            {
                ValidationMessage = string.Empty;
                return false;
            }
            ValidationMessage = string.Empty;
            return true;
        }
    }
}
