/*
 * Pop-up response choices, None 0, Continue 1 and Block 2; Description attributes supply the
 * display text.
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents.Enums
{
    public enum PopUpActionOptionsEnum
    {
        [Description("No action")]
        None,

        [Description("Display continue button")]
        Continue,

        [Description("Block permanently")]
        Block,
    }
}
