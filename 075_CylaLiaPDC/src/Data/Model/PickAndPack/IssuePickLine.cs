using CylaLia.PDC.Data.Model.PickAndPack.Selectors;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    /// <summary>
    /// A line of a pick order (issue): the material and the selector that spreads its quantity over the item's
    /// batches or serial numbers in stock.
    /// </summary>
    public class IssuePickLine : PickLine
    {
        public IssuePickLine(MaterialData item, BasePickPackManager manager) : base(item, manager)
        {
            SelectorManager = new BatchIssueSelector(item, this, manager);
            Validated = IsRowValidated();
        }

        /// <summary>
        /// A batch or serial line is valid when its rows carry the line's quantity; no line may issue a
        /// negative quantity.
        /// </summary>
        public override bool IsRowValidated()
        {
            if (Item.LineQuantity < 0)
            {
                ValidationMessage = UI.Resources.Translations.Translations.CantIssueNegativeQty;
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
