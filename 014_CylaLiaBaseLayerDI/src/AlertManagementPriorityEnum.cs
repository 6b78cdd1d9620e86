/*
 * Orders priorities from atp_Low at 0, which is the default value, to atp_High at 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum AlertManagementPriorityEnum
    {

        atp_Low = 0,

        atp_Normal = 1,

        atp_High = 2
    }
}
