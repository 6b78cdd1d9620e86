/*
 * Cockpit kind: user cockpit 0 or template cockpit 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoCockpitTypeEnum
    {
        cptt_UserCockpit = 0,
        cptt_TemplateCockpit = 1,
    }
}
