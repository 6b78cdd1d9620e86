/*
 * Five members with values 0 to 4; umitForm, as 0, is the default and umitLink is 4.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum UserMenuItemTypeEnum
    {
        umitForm,
        umitQuery,
        umitFolder,
        umitReport,
        umitLink
    }
}
