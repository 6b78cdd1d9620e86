/*
 * How an SU is checked on delivery: not at all, against the selected warehouse, or against any
 * base document line.
 */
using System.ComponentModel;

public enum DeliverySUValidation
{
    [Description("No validation")]
    None = 0,
    [Description("Match selected Warehouse")]
    MatchSelectedWhs = 1,
    [Description("Match any base document line")]
    MatchAnyBaseDocumentLine = 2,
}
