/*
 * Sort choices: none, or by date in either direction.
 */
using System.ComponentModel;

public enum PFPickListSortOrder
{
	[Description("None")]
	None,
	[Description("Date descending")]
	DateDesc,
	[Description("Date ascending")]
	DateAsc
}
