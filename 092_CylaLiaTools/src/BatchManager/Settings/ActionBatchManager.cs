/*
 * Batch-manager response choices with display text, valued Info 0, Authorization 1 and Block 2.
 */
using System.ComponentModel;

namespace CylaLia.Tools.BatchManager.Settings
{
    public enum ActionBatchManager
    {
        [Description("Show only info")]
        Info,
        [Description("Authorization confirmation login ")]
        Authorization,
        [Description("Block permanently")]
        Block,
    }
}
