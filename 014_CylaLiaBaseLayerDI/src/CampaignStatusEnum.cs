/*
 * Lists the three campaign states; csOpen is 0, csCanceled 2.
 */
#pragma warning disable 1591
namespace CylaLia.BaseLayer.DI
{
    public enum CampaignStatusEnum
    {
        //Open
        csOpen,
        //Finished
        csFinished,
        //Canceled
        csCanceled
    }
}
