/*
 * Distinguishes batch from serial custom fields; Batch is 0 and Serial is 1.
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents.Enums
{
    public enum CustomFieldItemTypeEnum
    {
        [Description("Batch")]
        Batch,

        [Description("Serial")]
        Serial
    }
}
