/*
 * Declares the two kinds of stock adjustment: goods issue and goods receipt.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Actions
{

    public enum AdjustmentType
    {
        GoodsIsse,
        GoodsReceipt
    }

}
