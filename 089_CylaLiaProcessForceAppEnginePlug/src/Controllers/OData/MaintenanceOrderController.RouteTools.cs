/*
 * Provides OData endpoints that create, replace, patch and delete route tool lines nested under a
 * route maintenance order line of a maintenance order document. Each action loads the document by
 * DocEntry and finds the parent route line whose U_LineNum matches the route key. It then finds or
 * creates a route tool whose U_MainOrderLineNo equals that parent line number. Field changes go
 * through the serializer the serializer handler returns for IRouteTool, and the whole document is
 * saved with Update before the response is built.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using LogLevel = NLog.LogLevel;
using Logger = NLog.Logger;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Routing;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Query;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("MaintenanceOrder")]
    public partial class MaintenanceOrderController : ProcessForceODataController<MaintenanceOrder,IMaintenanceOrder,int>
    {
        [HttpPost]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTools")]
        public IHttpActionResult PostRouteTool([FromODataUri] int DocEntry,[FromODataUri] int RouteMaintenanceOrdersLineNum, Plugin.Models.Models.MaintenanceOrder.RouteTool model)
        {
            IMaintenanceOrder dbEntity = GetObjectInstance(DocEntry);
            
            ProcessForceUdoChildBeanSerializer<Plugin.Models.Models.MaintenanceOrder.RouteTool, IRouteTool> serializer = GetService<ISerializerHandler>().Get(typeof(IRouteTool)) as ProcessForceUdoChildBeanSerializer<Plugin.Models.Models.MaintenanceOrder.RouteTool, IRouteTool>;

            // The parent is checked before any row is added, so a missing route line ends the
            // request with NotFound and leaves no empty tool row behind.
            var parent=dbEntity.RouteMaintenanceOrders.FirstOrDefault(item=>RouteMaintenanceOrdersLineNum==item.U_LineNum);
            if(parent==null)
                throw new NotFoundException("RouteMaintenanceOrders","RouteMaintenanceOrders");                
            // Add appends a row and SetCurrentLine moves the cursor to it; with 3 rows, Add makes
            // Count 4 and the cursor goes to index 3, so the writes below fill the new row rather
            // than whichever row was current.
            dbEntity.RouteTools.Add();
            dbEntity.RouteTools.SetCurrentLine(dbEntity.RouteTools.Count - 1);
            // Copying the parent's line number is the only link between tool and route line; Put,
            // Patch and Delete all match on this value.
            dbEntity.RouteTools.U_MainOrderLineNo=parent.U_LineNum;
            serializer.FillNew(dbEntity.RouteTools, model);

            Update(dbEntity);

            // The response is built from the collection's current row, the one filled above.
            return Ok(serializer.ToModel(dbEntity.RouteTools));
        }        
    
        [HttpPut]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTools({RouteToolsLineNum})")]
        public IHttpActionResult PutRouteTool([FromODataUri] int DocEntry,[FromODataUri] int RouteMaintenanceOrdersLineNum,[FromODataUri] int RouteToolsLineNum, Plugin.Models.Models.MaintenanceOrder.RouteTool model)
        {
            IMaintenanceOrder dbEntity = GetObjectInstance(DocEntry);

            ProcessForceUdoChildBeanSerializer<Plugin.Models.Models.MaintenanceOrder.RouteTool, IRouteTool> serializer = GetService<ISerializerHandler>().Get(typeof(IRouteTool)) as ProcessForceUdoChildBeanSerializer<Plugin.Models.Models.MaintenanceOrder.RouteTool, IRouteTool>;

            var RouteMaintenanceOrders = dbEntity.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
                throw new NotFoundException("RouteMaintenanceOrders not found", "RouteMaintenanceOrders not found");

            // Both keys must match, so a tool with the same U_LineNum under a different route line
            // is not picked.
            var child = dbEntity.RouteTools.FirstOrDefault(item => RouteToolsLineNum == item.U_LineNum &&RouteMaintenanceOrders.U_LineNum==item.U_MainOrderLineNo);

            if (child == null)
                throw new NotFoundException("RouteTools not found", "RouteTools not found");

            // Update writes every field from the full model into the found row.
            serializer.Update(child, model);

            Update(dbEntity);

            return Ok(serializer.ToModel(child));
        }        
        [HttpPatch]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTools({RouteToolsLineNum})")]
        public IHttpActionResult PatchRouteTool([FromODataUri] int DocEntry,[FromODataUri] int RouteMaintenanceOrdersLineNum,[FromODataUri] int RouteToolsLineNum,  DeepDelta<Plugin.Models.Models.MaintenanceOrder.RouteTool> model)
        {
            IMaintenanceOrder dbEntity = GetObjectInstance(DocEntry);

            ProcessForceUdoChildBeanSerializer<Plugin.Models.Models.MaintenanceOrder.RouteTool, IRouteTool> serializer = GetService<ISerializerHandler>().Get(typeof(IRouteTool)) as ProcessForceUdoChildBeanSerializer<Plugin.Models.Models.MaintenanceOrder.RouteTool, IRouteTool>;

            var RouteMaintenanceOrders = dbEntity.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            var child = dbEntity.RouteTools.FirstOrDefault(item => RouteToolsLineNum == item.U_LineNum && RouteMaintenanceOrders.U_LineNum==item.U_MainOrderLineNo);

            if (child == null)
                throw new NotFoundException("RouteTools", "RouteTools");
                        
            // The row is first turned into a model so the delta has a complete object to apply to;
            // fields the client did not send keep their stored values when the merged model is
            // written back.
            var child_model = serializer.ToModel(child);
            model.Patch(child_model);
            serializer.Update(child,child_model);

            Update(dbEntity);

            return Ok(serializer.ToModel(child));
        }        
        [HttpDelete]
        [ODataRoute("({DocEntry})/RouteMaintenanceOrders({RouteMaintenanceOrdersLineNum})/RouteTools({RouteToolsLineNum})")]
        public IHttpActionResult DeleteRouteTool([FromODataUri] int DocEntry,[FromODataUri] int RouteMaintenanceOrdersLineNum,[FromODataUri] int RouteToolsLineNum)
        {
            IMaintenanceOrder dbEntity = GetObjectInstance(DocEntry);

            var RouteMaintenanceOrders = dbEntity.RouteMaintenanceOrders.FirstOrDefault(item => RouteMaintenanceOrdersLineNum == item.U_LineNum);
            if (RouteMaintenanceOrders == null)
                throw new NotFoundException("RouteMaintenanceOrders", "RouteMaintenanceOrders");
            // The search runs over the master bean's child rows and skips rows where IsRowFilled
            // is false, matching on both the parent link and the tool's own line number.
            var RouteTools = (dbEntity.RouteTools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IRouteTool).U_MainOrderLineNo==RouteMaintenanceOrders.U_LineNum && (childBean as IRouteTool).U_LineNum==RouteToolsLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
            if (RouteTools != null)
            {
                // DelRowAtPos removes by index, so the found row's CurrentPosition is needed
                // rather than its line number.
                int RouteToolsPosition = (RouteTools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                dbEntity.RouteTools.DelRowAtPos(RouteToolsPosition);
            }
            else
            {
                // The NotFound is raised only after the parent route line was found, so it means
                // that no filled tool row matched both keys.
                throw new NotFoundException("RouteTools", "RouteTools");
            }

            // The deletion is only stored once the document is saved; the response then carries no
            // body.
            Update(dbEntity);

            return Ok();
        }        
    }
}
