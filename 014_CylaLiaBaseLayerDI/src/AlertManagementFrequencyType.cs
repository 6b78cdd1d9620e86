/*
 * Numbers the units for an alert's FrequencyType from minutes at 0, the default, to monthly at 4.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum AlertManagementFrequencyType
    {

        atfi_Minutes = 0,

        atfi_Hours = 1,

        atfi_Days = 2,

        atfi_Weeks = 3,

        atfi_Monthly = 4
    }
}
