/*
 * Three print states: psNo is 0, psYes 1, psAmended 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PrintStatusEnum
    {
        psNo,
        psYes,
        psAmended
    }
}
