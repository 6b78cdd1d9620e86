/*
 * Issue method: backflush 0 or manual 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoIssueMethod
    {
        im_Backflush = 0,
        im_Manual = 1,
    }
}
