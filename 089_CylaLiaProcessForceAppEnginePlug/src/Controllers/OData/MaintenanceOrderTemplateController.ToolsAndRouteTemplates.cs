/*
 * Exposes OData endpoints for two kinds of child rows of a maintenance order template: Tools and
 * RouteTemplates. Each action loads the parent object by its Code with GetObjectInstance and
 * locates or creates the child row. Write actions change the row through a serializer taken from
 * the ISerializerHandler service for the child interface type. They then pass the whole parent to
 * Update, so a child change is saved together with its parent. Rows are addressed by their
 * U_LineNum value, not by their position in the collection.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;

    using MaintenanceOrderTemplate = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate;
    using Serializers = CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

    public partial class MaintenanceOrderTemplateController : ProcessForceODataController<MaintenanceOrderTemplate, IMaintenanceOrderTemplate, string> {
        #region Tools

        [HttpPost]
        [ODataRoute("({Code})/Tools")]
        public IHttpActionResult PostTool([FromODataUri] string Code, Tool model) {
            var udo = GetObjectInstance(Code);
            // The serializer is looked up by the ITool interface type and cast with as, so the
            // registered serializer must be a ProcessForceUdoChildBeanSerializer<Tool, ITool>;
            // otherwise sc is null and the calls below throw.
            var sc = this.GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ITool)) as Serializers.ProcessForceUdoChildBeanSerializer<Tool, ITool>;
            // Add appends an empty row, and SetCurrentLine moves the cursor onto it. For example,
            // with 3 rows, Count becomes 4 and the cursor goes to index 3. FillNew receives the
            // collection rather than a row, so without this step it would fill whichever row was
            // current.
            udo.Tools.Add();
            udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
            sc.FillNew(udo.Tools, model);
            Update(udo);
            // The cursor still points at the new row, so the returned model reflects the values
            // saved by Update.
            return Ok(sc.ToModel(udo.Tools));
        }

        [HttpPut]
        [ODataRoute("({Code})/Tools({ToolsLineNum})")]
        public IHttpActionResult PutTool([FromODataUri] string Code, [FromODataUri] int ToolsLineNum, Tool model) {
            var udo = GetObjectInstance(Code);
            var sc = this.GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ITool)) as Serializers.ProcessForceUdoChildBeanSerializer<Tool, ITool>;
            // The match is on the stored line number, not the index; if two rows share a number,
            // FirstOrDefault takes the first.
            var currentTool = udo.Tools.FirstOrDefault(item => ToolsLineNum == item.U_LineNum);
            if (currentTool == null) {
                throw new NotFoundException("Tools not found", "Tools not found");
            }
            // PUT replaces the row's fields with the full model, so fields the client omits are
            // written with the model's default values.
            sc.Update(currentTool, model);
            Update(udo);
            return Ok(sc.ToModel(currentTool));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Tools({ToolsLineNum})")]
        public IHttpActionResult PatchTool([FromODataUri] string Code, [FromODataUri] int ToolsLineNum, DeepDelta<Tool> model) {
            var udo = GetObjectInstance(Code);
            var sc = this.GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(ITool)) as Serializers.ProcessForceUdoChildBeanSerializer<Tool, ITool>;
            var currentTool = udo.Tools.FirstOrDefault(item => ToolsLineNum == item.U_LineNum);
            if (currentTool == null) {
                throw new NotFoundException("Tools", "Tools");
            }
            // PATCH first builds a model from the current row, applies only the properties set in
            // the delta, then writes the whole model back. As a result, untouched fields keep
            // their stored values.
            var toolModel = sc.ToModel(currentTool);
            model.Patch(toolModel);
            sc.Update(currentTool, toolModel);
            Update(udo);
            return Ok(sc.ToModel(currentTool));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Tools({ToolsLineNum})")]
        public IHttpActionResult DeleteTool([FromODataUri] string Code, [FromODataUri] int ToolsLineNum) {
            var udo = this.GetObjectInstance(Code);

            // The search runs over the master bean's Childs and skips rows that are not filled, so
            // an empty row that carries the same line number cannot be chosen.
            var row = ((object)udo.Tools as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => ((IUDOChildBean)childBean as ITool).U_LineNum == ToolsLineNum
                             && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (row != null) {
                // DelRowAtPos deletes by position, so the matched row's CurrentPosition turns the
                // line number into the index that is removed.
                int currentPosition = (row as IAdvancedUDOChildBean).CurrentPosition;
                udo.Tools.DelRowAtPos(currentPosition);
            }
            else {
                // When no filled row matches, the request fails before Update, and the parent is
                // left unchanged.
                throw new NotFoundException("udo", "udo");
            }
            this.Update(udo);
            // A successful delete returns an empty OK response with no row body.
            return this.Ok();
        }
        #endregion

        #region RouteTemplate

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTemplates")]
        public IQueryable<RouteTemplate> GetRouteTemplate([FromODataUri] string Code) {
            var udo = this.GetObjectInstance(Code);
            // The whole parent is converted to its model, and its RouteTemplates list is exposed
            // as IQueryable. EnableQuery then applies the OData query options in memory, with
            // expansion up to depth 10.
            return this.Serializer.ToModel(udo).RouteTemplates.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})")]
        public SingleResult<RouteTemplate> GetRouteTemplate([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum) {
            IMaintenanceOrderTemplate udo = this.GetObjectInstance(Code);
            // The lookup runs on the converted model, not the live bean, so nothing here changes
            // the parent object.
            RouteTemplate routetemplate = this.Serializer.ToModel(udo).RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (routetemplate == null) {
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
            }
            // The single row is wrapped in a one-element queryable, so EnableQuery can still apply
            // $select and $expand to it.
            return SingleResult.Create(new System.Collections.Generic.List<RouteTemplate> { routetemplate }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/RouteTemplates")]
        public IHttpActionResult PostRouteTemplate([FromODataUri] string Code, RouteTemplate model) {
            var udo = GetObjectInstance(Code);
            // Same steps as PostTool: the serializer must be registered for IRouteTemplate, a new
            // row is added, and the cursor is placed on it before FillNew.
            var sc = this.GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteTemplate)) as Serializers.ProcessForceUdoChildBeanSerializer<RouteTemplate, IRouteTemplate>;
            udo.RouteTemplates.Add();
            udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
            sc.FillNew(udo.RouteTemplates, model);
            Update(udo);
            return Ok(sc.ToModel(udo.RouteTemplates));
        }

        [HttpPut]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})")]
        public IHttpActionResult PutRouteTemplate([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, RouteTemplate model) {
            var udo = GetObjectInstance(Code);
            var sc = this.GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteTemplate)) as Serializers.ProcessForceUdoChildBeanSerializer<RouteTemplate, IRouteTemplate>;
            var currentRouteTemplate = udo.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (currentRouteTemplate == null) {
                throw new NotFoundException("RouteTemplates not found", "RouteTemplates not found");
            }
            // The whole row is overwritten from the model, just as in PutTool.
            sc.Update(currentRouteTemplate, model);
            Update(udo);
            return Ok(sc.ToModel(currentRouteTemplate));
        }

        [HttpPatch]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})")]
        public IHttpActionResult PatchRouteTemplate([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, DeepDelta<RouteTemplate> model) {
            var udo = GetObjectInstance(Code);
            var sc = this.GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteTemplate)) as Serializers.ProcessForceUdoChildBeanSerializer<RouteTemplate, IRouteTemplate>;
            var currentRouteTemplate = udo.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (currentRouteTemplate == null) {
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
            }
            // Read, patch and write back, as in PatchTool, so only the delta's set properties
            // change.
            var routetemplateModel = sc.ToModel(currentRouteTemplate);
            model.Patch(routetemplateModel);
            sc.Update(currentRouteTemplate, routetemplateModel);
            Update(udo);
            return Ok(sc.ToModel(currentRouteTemplate));
        }

        [HttpDelete]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})")]
        public IHttpActionResult DeleteRouteTemplate([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum) {
            var udo = this.GetObjectInstance(Code);

            // Each child bean is read as an IRouteTemplate to compare its line number. Only filled
            // rows qualify, and the matched row's position is then used for deletion.
            var row = ((object)udo.RouteTemplates as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => (childBean as IRouteTemplate).U_LineNum == RouteTemplatesLineNum
                             && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (row != null) {
                int currentPosition = (row as IAdvancedUDOChildBean).CurrentPosition;
                udo.RouteTemplates.DelRowAtPos(currentPosition);
            }
            else {
                throw new NotFoundException("udo", "udo");
            }
            this.Update(udo);
            return this.Ok();
        }
        #endregion

    }
}
