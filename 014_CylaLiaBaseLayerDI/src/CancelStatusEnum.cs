/*
 * Lists three cancellation states, valued 0 (csYes) through 2 (csCancellation).
 */
#pragma warning disable 1591
 
namespace CylaLia.BaseLayer.DI
{
    public enum CancelStatusEnum
    {
        csYes,
        csNo,
        csCancellation,

    }
}
