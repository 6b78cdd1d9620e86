/*
 * Five item restriction modes numbered 0 to 4, with none at 0.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum BinRestrictItemEnum
	{
        briNone = 0,
        briSpecificItem,
        briSingleItemOnly,
        briSpecificItemGroup,
        briSpecificItemGroupOnly
    }
}
