/*
 * Two values: ultAssign is 0 and ultRemove is 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum LicenseUpdateTypeEnum
    {
        ultAssign = 0,
        ultRemove = 1,
    }

}
