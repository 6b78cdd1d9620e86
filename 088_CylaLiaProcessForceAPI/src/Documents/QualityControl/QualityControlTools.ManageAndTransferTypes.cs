/*
 * Holds nested enumerations on the partial QualityControlTools class that classify how items are
 * managed and describe a quality-control transfer's scope, direction and document kind.
 */
using SAPbobsCOM;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
    internal partial class QualityControlTools
    {
        internal enum ManageType
        {
            Batch,
            Serial,
            None,
            EmptyBatchList,
            EmptySerialList
        }

        internal enum TransferType
        {
            AllItems,
            Samples
        }

        internal enum TransferDirection
        {
            ToQCWarehouse,
            FromQCWarehouse
        }

        internal enum DocumentType
        {
            /// <summary>
            /// Explicit values fix each member's number, so int casts keep matching if members are
            /// reordered.
            /// </summary>
            InventoryTransfer = 0,
            InventoryTransferRequest = 1
        }
    }
}
