/*
 * Enumerations for manufacturing orders: how an order is split, which direction it is scheduled
 * in, and the status of an operation. The last two carry EnumType attributes that pair stored
 * integers with short display codes.
 */
using SAPbouiCOM;

using CylaLia.ProcessForce.API.Documents;

using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization;
using CylaLia.Core.DI.Attributes;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    public enum SplitMode
    {
        ByNrOfMors = 1, BySplitQty = 2
    }

    [EnumType(new int[] { 0, 1 }, new string[] { "Backward", "Forward" }, 1)]
    public enum PF_MORSchedulingMthd
    {
        Backward = 0, Forward = 1
    }

    [EnumType(new int[] { 1, 2, 3, 4 }, new string[] { "NS", "ST", "HO", "FI" }, 1)]
    public enum PFOperationStatus
    {
        NotStarted = 1, Started = 2, Holded = 3, Finished = 4, Processed = 5, Closed = 6
    }
}
