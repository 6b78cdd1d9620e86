/*
 * Default SU action for pick receipts: none, one new SU, or a new SU for each pick.
 */
using System.ComponentModel;

public enum PFPickReceiptSUDefaultAction
{
    [Description("No Action")]
    NoSU = 0,
    [Description("New SU")]
    NewSU = 1,
    [Description("New SU for each Pick")]
    NewSUForEachPick = 2,
}
