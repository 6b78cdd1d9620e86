/*
 * Sort orders for base documents, numbered 0 to 4: none, or creation date or due date, each
 * ascending or descending.
 */
using System.ComponentModel;

public enum BaseDocumentSortOrder
{
    [Description("None")]
    None = 0,
    [Description("Creation Date Ascending")]
    CreationDateAsc = 1,
    [Description("Creation Date Descending")]
    CreationDateDesc = 2,
    [Description("Due Date Ascending")]
    DueDateAsc = 3,
    [Description("Due Date Descending")]
    DueDateDesc = 4,
}
