/*
 * Five members, numbered 20 to 23 and 25, with no 24.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum LicenseTypeEnum
    {
        ltSOAIndirect = 20,
        ltSOA = 21,
        ltB1iIndirect = 22,
        ltB1i = 23,
        ltIdirect = 25,
    }

}
