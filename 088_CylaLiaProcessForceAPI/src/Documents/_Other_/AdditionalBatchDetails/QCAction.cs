/*
 * QC action enum. EnumType pairs the values 1 to 7 with one-letter codes by position, and its
 * third argument, 6, is None with code N.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails
{

    [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { "R", "D", "S", "W", "B", "N", "G" }, 6)]
    public enum QCAction
    {
        Rework = 1,
        Downgrade = 2,
        Scrap = 3,
        WriteOff = 4,
        BatchRecall = 5,
        None = 6,
        GoodsReturn = 7
    }
}
