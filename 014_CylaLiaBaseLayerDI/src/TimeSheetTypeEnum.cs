/*
 * Time sheet owner kinds valued implicitly 0 to 2, with tsh_Employee as the default 0.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TimeSheetTypeEnum
    {
        tsh_Employee,
        tsh_User,
        tsh_Other
    }
}
