/*
 * The same batch targets as the PF variant but without SupNumber: MnfSerial 0 and LotNumber 1.
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents.Enums
{
    public enum SAPScannerCopyFieldBatchToEnum
    {
        [Description("Batch Attribute 1")]
        MnfSerial,

        [Description("Batch Attribute 2")]
        LotNumber
    }
}
