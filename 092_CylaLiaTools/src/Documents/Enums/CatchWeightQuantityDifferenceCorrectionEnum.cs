/*
 * Choices for correcting a catch-weight quantity difference: NoAction 0, Quantity 1 and
 * InventoryQuantity 2, each with display text.
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents.Enums
{
    public enum CatchWeightQuantityDifferenceCorrectionEnum
    {
        [Description("No action")]
        NoAction,

        [Description("Quantity")]
        Quantity,

        [Description("Inventory Quantity")]
        InventoryQuantity,

    }
}
