/*
 * Three rising responses to a deviation: no warning, warning, or block, numbered zero to two.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BADivationAlertLevelEnum
    {
        badal_NoWarning = 0,
        badal_Warning = 1,
        badal_Block = 2,
    }
}
