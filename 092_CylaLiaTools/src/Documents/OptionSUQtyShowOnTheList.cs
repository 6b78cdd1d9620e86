/*
 * Chooses whether list quantities count stock in SU (0) or stock outside SU (1).
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents
{
    public enum OptionSUQtyShowOnTheList
    {
        [Description("Quantity in SU")]
        QtyWithSU,
        [Description("Quantity not in SU")]
        QtyWithoutSU
    }
}
