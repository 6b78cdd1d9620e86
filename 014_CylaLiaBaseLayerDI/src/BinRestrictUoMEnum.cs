/*
 * Five unit-of-measure restriction modes numbered 0 to 4, with none at 0.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum BinRestrictUoMEnum
	{
		bruNone = 0,
        bruSpecificUoM,
        bruSingleUoMOnly,
        bruSpecificUoMGroup,
        bruSingleUoMGroupOnly
	}
}
