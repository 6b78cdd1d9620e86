/*
 * Sort choices for none, required date or planned date, each ascending or descending, with
 * Description texts.
 */
using System.ComponentModel;

public enum PFMORSortOrder
{
	[Description("None")]
	None,
	[Description("Required date descending")]
	RequiredDateDesc,
	[Description("Required date ascending")]
	RequiredDateAsc,
	[Description("Planned date descending")]
	PlannedDateDesc,
	[Description("Planned date ascending")]
	PlannedDateAsc
}
