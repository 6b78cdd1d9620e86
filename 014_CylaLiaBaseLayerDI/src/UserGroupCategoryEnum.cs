/*
 * Five members with values 0 to 4; gc_All is 4, and gc_Authorization, as 0, is the default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum UserGroupCategoryEnum
    {
        gc_Authorization,
        gc_Formsetting,
        gc_Alert,
        gc_UITmplate,
        gc_All
    }
}
