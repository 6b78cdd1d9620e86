/*
 * Two values; lst_Open is 0 and therefore the default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum LineStatusTypeEnum
    {
        lst_Open = 0,
        lst_Closed = 1,
    }

}
