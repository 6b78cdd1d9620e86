/*
 * Declares two alert kinds, and att_User at 0 is the default value.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum AlertManagementTypeEnum
    {

        att_User = 0,

        att_System = 1
    }
}
