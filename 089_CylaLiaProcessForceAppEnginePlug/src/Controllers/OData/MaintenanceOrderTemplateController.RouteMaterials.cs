/*
 * Exposes OData endpoints for the route materials and route tools under one route template of a
 * maintenance order template, addressed by the template Code and per-row U_LineNum keys. Reads
 * serialize the whole entity with Serializer.ToModel and walk the nested model. Writes edit the
 * live entity instead, where route materials form a single flat child collection linked to their
 * template by U_TemplateLineNo. Each write then passes the whole modified entity to Update before
 * returning a freshly serialized view of the affected row.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    public partial class MaintenanceOrderTemplateController : ProcessForceODataController<MaintenanceOrderTemplate, IMaintenanceOrderTemplate, string>
    {
        /// <summary>
        /// Returns one route material by walking the serialized model from template to material,
        /// each matched by its U_LineNum; either miss throws NotFoundException, and a hit is
        /// wrapped as a single-element queryable so EnableQuery can apply expand and select
        /// options.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteMaterials({RouteMaterialsLineNum})")]
        public SingleResult<RouteMaterial> GetRouteMaterial([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteMaterialsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var RouteTemplates = Serializer.ToModel(entity).RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
           
            var RouteMaterials = RouteTemplates.RouteMaterials.FirstOrDefault(item => RouteMaterialsLineNum == item.U_LineNum);
            if (RouteMaterials == null)
                throw new NotFoundException("RouteMaterials", "RouteMaterials");
           
            return SingleResult.Create(new List<RouteMaterial>() { RouteMaterials }.AsQueryable());
        }
        /// <summary>
        /// Creates a route material under the given template and returns the row as it reads back
        /// after filling from the request body.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteMaterials")]
        public IHttpActionResult PostRouteMaterial([FromODataUri] System.String Code, [FromODataUri] int RouteTemplatesLineNum, RouteMaterial model)
        {

            var entity = GetObjectInstance(Code);
            // The child serializer is looked up by the IRouteMaterial interface and cast to the
            // concrete type that offers FillNew, Update and ToModel for single rows.
            var RouteMaterialSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteMaterial)) as ProcessForceUdoChildBeanSerializer<RouteMaterial, IRouteMaterial>;
            var RouteTemplates = entity.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
      
            // The code treats the row at Count - 1 as the one Add created and moves the cursor
            // there, so the assignments that follow write into the new row: with four rows before
            // Add, Count becomes 5 and the cursor moves to index 4.
            entity.RouteMaterials.Add();
            entity.RouteMaterials.SetCurrentLine(entity.RouteMaterials.Count - 1);
            entity.RouteMaterials.U_TemplateLineNo = RouteTemplates.U_LineNum;
            RouteMaterialSerializer.FillNew(entity.RouteMaterials, model);

            // Nothing is persisted by FillNew alone; the row only reaches Update as part of the
            // whole entity.
            Update(entity);
            return Ok(RouteMaterialSerializer.ToModel(entity.RouteMaterials));
        }
        /// <summary>
        /// Replaces a route material's values with the request model, so properties the serializer
        /// copies are overwritten whether or not the client sent them.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteMaterials({RouteMaterialsLineNum})")]
        public IHttpActionResult PutRouteMaterial([FromODataUri] System.String Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteMaterialsLineNum, RouteMaterial model)
        {
            var entity = GetObjectInstance(Code);
            var RouteMaterialSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteMaterial)) as ProcessForceUdoChildBeanSerializer<RouteMaterial, IRouteMaterial>;
            var RouteTemplates = entity.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates not found", "RouteTemplates not found");
            // Because materials of every template share one collection, the match also requires
            // U_TemplateLineNo, so a row with the same line number under another template is not
            // picked.
            var RouteMaterials = entity.RouteMaterials.FirstOrDefault(item => RouteMaterialsLineNum == ((IUDOChildBean)item).U_LineNum && RouteTemplates.U_LineNum == item.U_TemplateLineNo);
            if (RouteMaterials == null)
                throw new NotFoundException("RouteMaterials not found", "RouteMaterials not found");
          
            // Update edits the found row in place; the later Update(entity) call is what carries
            // the change with the rest of the entity.
            RouteMaterialSerializer.Update(RouteMaterials, model);
            Update(entity);
            return Ok(RouteMaterialSerializer.ToModel(RouteMaterials));
        }

        /// <summary>
        /// Applies a partial change: only properties present in the delta differ from the row's
        /// current values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteMaterials({RouteMaterialsLineNum})")]
        public IHttpActionResult PatchRouteMaterial([FromODataUri] System.String Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteMaterialsLineNum, DeepDelta<RouteMaterial> model)
        {
            var entity = GetObjectInstance(Code);
            var RouteMaterialSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IRouteMaterial)) as ProcessForceUdoChildBeanSerializer<RouteMaterial, IRouteMaterial>;
            var RouteTemplates = entity.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
            var RouteMaterials = entity.RouteMaterials.FirstOrDefault(item => RouteMaterialsLineNum == ((IUDOChildBean)item).U_LineNum && RouteTemplates.U_LineNum == item.U_TemplateLineNo);

            if (RouteMaterials == null)
                throw new NotFoundException("RouteMaterials", "RouteMaterials");
            // Starting from the row's current model lets the delta overwrite just the properties
            // it carries; the patched model then goes through the same Update path as PUT, so
            // untouched properties are written back unchanged.
            var patchModel= RouteMaterialSerializer.ToModel(RouteMaterials);         
            model.Patch(patchModel);
            RouteMaterialSerializer.Update(RouteMaterials, patchModel);
            Update(entity);
            return Ok(RouteMaterialSerializer.ToModel(RouteMaterials));
        }
        /// <summary>
        /// Removes one route material from the given template and returns an empty success result
        /// after the entity is updated.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteMaterials({RouteMaterialsLineNum})")]
        public IHttpActionResult DeleteRouteMaterial([FromODataUri] System.String Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteMaterialsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var RouteTemplates = entity.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates", "RouteTemplates");

            // The search goes through the master bean's child rows and keeps only filled rows
            // whose template and line numbers both match, so empty rows with matching numbers are
            // skipped.
            var childIUDOChildBean = (entity.RouteMaterials as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IRouteMaterial).U_TemplateLineNo == RouteTemplates.U_LineNum && (childBean as IRouteMaterial).U_LineNum == RouteMaterialsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (childIUDOChildBean != null)
            {
                // DelRowAtPos works by position, so the matched row's CurrentPosition is read and
                // passed on rather than its line number; a missing match instead throws
                // NotFoundException.
                var pos = (childIUDOChildBean as IAdvancedUDOChildBean).CurrentPosition;
                entity.RouteMaterials.DelRowAtPos(pos);
            }
            else
                throw new NotFoundException("RouteTemplates", "RouteTemplates");

            Update(entity);
            return Ok();

        }
        /// <summary>
        /// Lists the tools of one route template; the returned queryable lets EnableQuery apply
        /// filtering, paging and expansion to the in-memory list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTools")]
        public IQueryable<RouteTool> GetRouteTool([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum)
        {
            var entity = GetObjectInstance(Code);
            var RouteTemplates = Serializer.ToModel(entity).RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates", "RouteTemplates");

            // The list comes from the serialized model, so a template with no tools yields an
            // empty queryable instead of an error.
            return (RouteTemplates.RouteTools as IEnumerable<RouteTool>).AsQueryable();
        }
        /// <summary>
        /// Returns one tool under one template, matching each level by U_LineNum in the serialized
        /// model and throwing NotFoundException when either is absent.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTools({RouteToolsLineNum})")]
        public SingleResult<RouteTool> GetRouteTool([FromODataUri] string Code, [FromODataUri] int RouteTemplatesLineNum, [FromODataUri] int RouteToolsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var RouteTemplates = Serializer.ToModel(entity).RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
            if (RouteTemplates == null)
                throw new NotFoundException("RouteTemplates", "RouteTemplates");
        
            var RouteTools = RouteTemplates.RouteTools.FirstOrDefault(item => RouteToolsLineNum == item.U_LineNum);
            if(RouteTools == null)
                throw new NotFoundException("RouteTools", "RouteTools");

            return SingleResult.Create(new List<RouteTool>() { RouteTools }.AsQueryable());
        }
    }
}
