/*
 * Batch status choices without a Flags attribute, so LockedAndNotAccesible is a separate member
 * whose value 3 happens to equal Locked 1 OR NotAccesible 2.
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents.Enums
{
    public enum ShowBatchLockedOrNotAccesibleStatusEnum
    {
        [Description("None")]
        None,

        [Description("Locked")]
        Locked,

        [Description("Not Accesible")]
        NotAccesible,

        [Description("Locked and Not Accesible")]
        LockedAndNotAccesible
    }
}
