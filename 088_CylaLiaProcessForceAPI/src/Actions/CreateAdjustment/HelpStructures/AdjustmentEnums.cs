/*
 * Holds AdjustmentType, which marks an adjustment as a goods issue or a goods receipt, with Null
 * as zero.
 */
namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures
{
    public class AdjustmentEnums
    {
        public AdjustmentEnums() { }
        public enum AdjustmentType
        {
            Null = 0,
            GoodsIssue = 1,
            GoodsReceipt = 2
        }
    }
}
