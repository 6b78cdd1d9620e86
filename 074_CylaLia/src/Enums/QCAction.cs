/*
 * Seven QC actions coded 1 to 7, held nullable as U_QCAction on batch details.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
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
