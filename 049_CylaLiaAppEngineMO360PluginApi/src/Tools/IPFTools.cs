/*
 * Declares ProcessForce helpers that fetch a manufacturing order's routing-operation resource
 * line, either by document entry within a session or from an order already loaded. Another helper
 * reads which field the Gantt chart should display.
 */
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.MO360.Plugin.Models.Models.Enums;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.AppEngine.MO360.Plugin.Api.Tools
{
    public interface IPFTools
    {
        IManufacturingOrderRoutingOperationResources GetManufacturingOrderRoutingOperationResourceLine(Session session, int DocEntry, int LineNum);
        IManufacturingOrderRoutingOperationResources GetManufacturingOrderRoutingOperationResourceLine(IManufacturingOrder manufacturingOrder, int LineNum);
        GanttTitleFieldNameEnum GetDisplayOnGanttChartField(string token);
    }
}
