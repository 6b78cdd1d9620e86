/*
 * Resolves a routing code to its name for the manufacturing order by delegating to the shared
 * technology utility.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask
    {
        private string GetRoutingName(string routingCode)
        {
            // Passes this object's Token with the code and returns the utility's result unchanged.
            return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetRoutingName(Token, routingCode);
        }
    }
}
