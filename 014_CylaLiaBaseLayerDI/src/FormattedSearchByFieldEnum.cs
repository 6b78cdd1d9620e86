/*
 * Lists three formatted-search trigger options, numbered 0, 1 and 2 by chained increments.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum FormattedSearchByFieldEnum
	{
		fsbfWhenExitingAlteredColumn = 0,
		fsbfWhenFieldChanges = (fsbfWhenExitingAlteredColumn + 1),
		fsbfWhenColumnValueChanges = (fsbfWhenFieldChanges + 1),
	}
}
