/*
 * Permission levels start at 1; 0 and 5 have no name.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPermission
    {
        boper_Full = 1,
        boper_ReadOnly = 2,
        boper_None = 3,
        boper_Various = 4,
        boper_Undefined = 6,
    }
}
