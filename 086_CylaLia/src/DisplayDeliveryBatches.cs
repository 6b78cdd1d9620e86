/*
 * Shows delivery batches related to the current BP, or all batches.
 */
using System.ComponentModel;

public enum DisplayDeliveryBatches
{
    [Description("Related to Current BP")]
    RelatedToCurrentBP = 0,
    [Description("All")]
    All = 1,
}
