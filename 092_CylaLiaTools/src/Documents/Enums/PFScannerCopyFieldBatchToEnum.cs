/*
 * Target batch fields; the display text differs from the names, for example MnfSerial shows as
 * Batch Attribute 1.
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents.Enums
{
    public enum PFScannerCopyFieldBatchToEnum
    {
        [Description("Batch Attribute 1")]
        MnfSerial,

        [Description("Batch Attribute 2")]
        LotNumber,

        [Description("Supplier Batch")]
        SupNumber
    }
}
