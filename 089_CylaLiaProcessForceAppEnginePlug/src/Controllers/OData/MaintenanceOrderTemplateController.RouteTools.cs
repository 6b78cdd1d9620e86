/*
 * Exposes OData endpoints that create, replace, patch and delete route tool lines belonging to one
 * route template line of a maintenance order template picked by Code. Each handler loads the
 * template with GetObjectInstance and finds the route template whose U_LineNum matches the URL,
 * answering not found otherwise. Route tools are read from the template's RouteTools child
 * collection, and each tool is tied to its template through U_TemplateLineNo. Changes are saved by
 * calling Update on the whole template, and responses are built from the child bean by the
 * IRouteTool serializer taken from the serializer handler.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class MaintenanceOrderTemplateController : ProcessForceODataController<Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate, IMaintenanceOrderTemplate, string>
    {
        [HttpPost]
        [ODataRouteAttribute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTools")]
        public IHttpActionResult PostRouteTool([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, RouteTool model)
        {
            IMaintenanceOrderTemplate query = this.GetObjectInstance(Code);
            // This serializer maps between the RouteTool model and the IRouteTool bean through
            // FillNew, Update and ToModel.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IRouteTool)) as ProcessForceUdoChildBeanSerializer<RouteTool, IRouteTool>;
            // The template line is matched by U_LineNum, not by its position in the collection.
            var RouteTemplate = query.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplate == null)
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
            ((IUDOChildBean)query.RouteTools).Add();
            ((IUDOChildBean)query.RouteTools).SetCurrentLine(((IUDOChildBean)query.RouteTools).Count - 1);
            (query.RouteTools).U_TemplateLineNo = RouteTemplate.U_LineNum;
            // FillNew copies the posted model into the row that is now current, which already
            // carries its template link.
            serializer.FillNew(query.RouteTools, model);
            // The template is saved as a whole document rather than the single child row.
            this.Update(query);
            // The reply is read back from the row after Update, not echoed from the request.
            return Ok(serializer.ToModel(query.RouteTools));
        }

        [HttpPut]
        [ODataRouteAttribute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTools({RouteToolsLineNum})")]
        public IHttpActionResult PutRouteTool([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteToolsLineNum, RouteTool model)
        {
            IMaintenanceOrderTemplate query = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IRouteTool)) as ProcessForceUdoChildBeanSerializer<RouteTool, IRouteTool>;
            var RouteTemplates = query.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates not found", "RouteTemplates not found");
            // A tool matches only if both its own U_LineNum and its U_TemplateLineNo agree, so a
            // tool number that exists under another template still gives not found.
            var RouteTools = query.RouteTools.FirstOrDefault(item => RouteToolsLineNum == (item as IUDOChildBean).U_LineNum && RouteTemplates.U_LineNum == item.U_TemplateLineNo);
            if (RouteTools == null)
                throw new NotFoundException("RouteTools not found", "RouteTools not found");
            // Update replaces the found row's fields from the model, and the template is then
            // saved.
            serializer.Update(RouteTools, model);
            this.Update(query);
            return Ok(serializer.ToModel(RouteTools));
        }

        [HttpPatch]
        [ODataRouteAttribute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTools({RouteToolsLineNum})")]
        public IHttpActionResult PatchRouteTool([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteToolsLineNum, DeepDelta<RouteTool> model)
        {
            IMaintenanceOrderTemplate query = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IRouteTool)) as ProcessForceUdoChildBeanSerializer<RouteTool, IRouteTool>;
            var RouteTemplates = query.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
            var RouteTools = query.RouteTools.FirstOrDefault(item => RouteToolsLineNum == (item as IUDOChildBean).U_LineNum && RouteTemplates.U_LineNum == item.U_TemplateLineNo);
            if (RouteTools == null)
                throw new NotFoundException("RouteTools", "RouteTools");
            // The stored row is turned into a model, the delta is applied on top so only fields
            // sent in the request change, and the merged model is written back.
            var currentGetter = serializer.ToModel(RouteTools);
            model.Patch(currentGetter);
            serializer.Update(RouteTools, currentGetter);
            this.Update(query);
            return Ok(serializer.ToModel(RouteTools));
        }

        [HttpDelete]
        [ODataRouteAttribute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTools({RouteToolsLineNum})")]
        public IHttpActionResult DeleteRouteTool([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteToolsLineNum)
        {
            IMaintenanceOrderTemplate query = this.GetObjectInstance(Code);
            var RouteTemplates = query.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
            // The search runs over the master bean's Childs, matches the template link and line
            // number, and uses IsRowFilled to skip empty rows.
            var pos = ((query.RouteTools as IAdvancedUDOChildBean).IMasterBean.Childs as IEnumerable<IUDOChildBean>).FirstOrDefault(childBean => ((childBean as IRouteTool).U_TemplateLineNo == RouteTemplates.U_LineNum && ((IUDOChildBean)(childBean as IRouteTool)).U_LineNum == RouteToolsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled()));
            if (pos != null)
            {
                // The matched child's CurrentPosition is the row index that DelRowAtPos removes.
                var position = (pos as IAdvancedUDOChildBean).CurrentPosition;
                ((IUDOChildBean)query.RouteTools).DelRowAtPos(position);

            }
            else
            {
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
            }
            // The removal is persisted by saving the whole template.
            this.Update(query);
            // A successful delete returns Ok with no body.
            return Ok();
        }

    }
}
