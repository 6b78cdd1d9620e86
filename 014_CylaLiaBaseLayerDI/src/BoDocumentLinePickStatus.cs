/*
 * Line pick status with picked at 0, unlike BoPickStatus where picked is 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDocumentLinePickStatus
    {
        dlps_Picked = 0,
        dlps_NotPicked = 1,
        dlps_ReleasedForPicking = 2,
        dlps_PartiallyPicked = 3,
    }
}
