/*
 * Exposes the fixed document type code "1250000001" for this partial loader class.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Engine;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public partial class InventoryTransferRequestLoader : ILoader
    {
        public string DocType { get => "1250000001"; }
    }
}
