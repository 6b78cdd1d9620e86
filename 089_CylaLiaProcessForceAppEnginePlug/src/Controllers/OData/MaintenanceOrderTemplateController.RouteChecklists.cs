/*
 * Exposes OData endpoints for route checklist lines, which sit under a maintenance order
 * template's route templates and route tasks, and one endpoint that lists a route template's
 * materials. Each action loads the template by Code through GetObjectInstance and then walks down
 * the hierarchy by line number. Reads search the model from Serializer.ToModel, where templates
 * contain tasks and tasks contain checklists. Writes work on the API object, where tasks and
 * checklists are flat collections on the template, tied to their parent through U_TemplateLineNo
 * and U_RouteTaskLineNum. Writes then save the whole template with Update, and any unmatched line
 * number raises NotFoundException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate;
using RouteTemplate = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteTemplate;
using RouteTask = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteTask;
using RouteChecklist = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteChecklist;
using MaintenanceOrderTemplate = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.MaintenanceOrderTemplate;
using MaintenanceOrderTemplateFromAPI = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate;
using RouteTemplateFromAPI = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTemplate;
using RouteTaskFromAPI = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteTask;
using RouteChecklistFromAPI = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteChecklist;
using RouteMaterialFromAPI = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate.IRouteMaterial;

using RouteMaterial = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate.RouteMaterial;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData {
	public partial class MaintenanceOrderTemplateController : ProcessForceODataController<MaintenanceOrderTemplate, MaintenanceOrderTemplateFromAPI, string>{
		/// <summary>
		/// Returns one checklist addressed by template, task and checklist line numbers.
		/// </summary>
		[HttpGet]
		[EnableQuery (MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists({RouteChecklistsLineNum})")]
		public SingleResult<RouteChecklist> GetRouteChecklist([FromODataUri]string Code, [FromODataUri]int RouteTemplatesLineNum, [FromODataUri]int RouteTasksLineNum, [FromODataUri]int RouteChecklistsLineNum){
			MaintenanceOrderTemplateFromAPI MaintenanceOrderTemplate = GetObjectInstance(Code);

			// The whole template is converted to its model first, so the search runs over nested
			// collections; with duplicate line numbers FirstOrDefault picks the first match.
			RouteTemplate RouteTemplates = Serializer.ToModel(MaintenanceOrderTemplate).RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
			if(RouteTemplates is null){
				throw new NotFoundException("RouteTemplates", "RouteTemplates");
			}

// Only the tasks of the matched route template are searched, because the model nests tasks under
// their template.
RouteTask RouteTasks = RouteTemplates.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum);
			if(RouteTasks is null){
				throw new NotFoundException("RouteTasks", "RouteTasks");
			}

RouteChecklist RouteChecklists = RouteTasks.RouteChecklists.FirstOrDefault(item => RouteChecklistsLineNum == item.U_LineNum);
			if(RouteChecklists is null){
				throw new NotFoundException("RouteChecklists", "RouteChecklists");
			}

// The checklist is wrapped in a one-element queryable so that EnableQuery can still apply options
// such as $select or $expand to it.
return SingleResult.Create(new List<RouteChecklist> {RouteChecklists}.AsQueryable());
		}

		/// <summary>
		/// Adds a new checklist row under the addressed route task and returns the row as stored
		/// after saving.
		/// </summary>
		[HttpPost]
		[ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists")]
		public IHttpActionResult PostRouteChecklist([FromODataUri]string Code,  [FromODataUri]int RouteTemplatesLineNum, [FromODataUri]int RouteTasksLineNum, RouteChecklist model) { 
			MaintenanceOrderTemplateFromAPI MaintenanceOrderTemplate = GetObjectInstance(Code);			
			ProcessForceUdoChildBeanSerializer<RouteChecklist, RouteChecklistFromAPI> childSerializer = GetService<ISerializerHandler>().Get(typeof(RouteChecklistFromAPI)) as ProcessForceUdoChildBeanSerializer<RouteChecklist, RouteChecklistFromAPI>; 
			 
// The route template is looked up to confirm that it exists and to supply its line number for the
// task filter below.
RouteTemplateFromAPI RouteTemplates = MaintenanceOrderTemplate.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
			if(RouteTemplates is null){
				throw new NotFoundException("RouteTemplates", "RouteTemplates");
			}

RouteTaskFromAPI RouteTasks = MaintenanceOrderTemplate.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteTemplates.U_LineNum == item.U_TemplateLineNo);
			if(RouteTasks is null){
				throw new NotFoundException("RouteTasks", "RouteTasks");
			}

// Add appends an empty row, and SetCurrentLine at Count - 1 (the last index) moves the
// collection's cursor to that row, so the assignment and FillNew below write into the new row and
// not an existing one.
MaintenanceOrderTemplate.RouteChecklists.Add();
MaintenanceOrderTemplate.RouteChecklists.SetCurrentLine(MaintenanceOrderTemplate.RouteChecklists.Count - 1); 

// Links the new checklist to its parent task, which is the link the PUT, PATCH and DELETE lookups
// later filter on.
MaintenanceOrderTemplate.RouteChecklists.U_RouteTaskLineNum = RouteTasks.U_LineNum;



childSerializer.FillNew(MaintenanceOrderTemplate.RouteChecklists, model);
 
			// Nothing is stored until the whole template is saved here.
			Update(MaintenanceOrderTemplate);

			// The collection's current line is still the new row, so this returns the checklist
			// that was just added.
			return Ok(childSerializer.ToModel(MaintenanceOrderTemplate.RouteChecklists));
		}

		/// <summary>
		/// Replaces the addressed checklist's values with the posted model.
		/// </summary>
		[HttpPut]
		[ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists({RouteChecklistsLineNum})")]
		public IHttpActionResult PutRouteChecklist([FromODataUri]string Code, [FromODataUri]int RouteTemplatesLineNum, [FromODataUri]int RouteTasksLineNum, [FromODataUri]int RouteChecklistsLineNum, RouteChecklist model) { 
			MaintenanceOrderTemplateFromAPI MaintenanceOrderTemplate = GetObjectInstance(Code);			
			ProcessForceUdoChildBeanSerializer<RouteChecklist, RouteChecklistFromAPI> childSerializer = GetService<ISerializerHandler>().Get(typeof(RouteChecklistFromAPI)) as ProcessForceUdoChildBeanSerializer<RouteChecklist, RouteChecklistFromAPI>;

			 
RouteTemplateFromAPI RouteTemplates = MaintenanceOrderTemplate.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
			if(RouteTemplates is null){
				throw new NotFoundException("RouteTemplates not found", "RouteTemplates not found");
			}

RouteTaskFromAPI RouteTasks = MaintenanceOrderTemplate.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteTemplates.U_LineNum == item.U_TemplateLineNo);
			if(RouteTasks is null){
				throw new NotFoundException("RouteTasks not found", "RouteTasks not found");
			}

// The checklist must match both its own line number and the parent task's line number, because
// checklists are also a flat list across all tasks.
RouteChecklistFromAPI RouteChecklists = MaintenanceOrderTemplate.RouteChecklists.FirstOrDefault(item => RouteChecklistsLineNum == item.U_LineNum && RouteTasks.U_LineNum == item.U_RouteTaskLineNum);
			if(RouteChecklists is null){
				throw new NotFoundException("RouteChecklists not found", "RouteChecklists not found");
			} 
childSerializer.Update(RouteChecklists, model);

			Update(MaintenanceOrderTemplate);

			return Ok(childSerializer.ToModel(RouteChecklists));
		}

		/// <summary>
		/// Applies a partial update, so only the properties present in the delta change.
		/// </summary>
		[HttpPatch]
		[ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists({RouteChecklistsLineNum})")]
		public IHttpActionResult PatchRouteChecklist([FromODataUri]string Code, [FromODataUri]int RouteTemplatesLineNum, [FromODataUri]int RouteTasksLineNum, [FromODataUri]int RouteChecklistsLineNum, DeepDelta<RouteChecklist> model) { 
			MaintenanceOrderTemplateFromAPI MaintenanceOrderTemplate = GetObjectInstance(Code);
			ProcessForceUdoChildBeanSerializer<RouteChecklist, RouteChecklistFromAPI> childSerializer = GetService<ISerializerHandler>().Get(typeof(RouteChecklistFromAPI)) as ProcessForceUdoChildBeanSerializer<RouteChecklist, RouteChecklistFromAPI>;
			 
RouteTemplateFromAPI RouteTemplates = MaintenanceOrderTemplate.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
			if(RouteTemplates is null){
				throw new NotFoundException("RouteTemplates", "RouteTemplates");
			}

RouteTaskFromAPI RouteTasks = MaintenanceOrderTemplate.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteTemplates.U_LineNum == item.U_TemplateLineNo);
			if(RouteTasks is null){
				throw new NotFoundException("RouteTasks", "RouteTasks");
			}

RouteChecklistFromAPI RouteChecklists = MaintenanceOrderTemplate.RouteChecklists.FirstOrDefault(item => RouteChecklistsLineNum == item.U_LineNum && RouteTasks.U_LineNum == item.U_RouteTaskLineNum);
			if(RouteChecklists is null){
				throw new NotFoundException("RouteChecklists", "RouteChecklists");
			}

			// The current row is turned into a model, the delta changes only the properties it
			// carries, and the merged model is written back; fields the request leaves out keep
			// their stored values.
			RouteChecklist dst = childSerializer.ToModel(RouteChecklists);
			model.Patch(dst);
			childSerializer.Update(RouteChecklists, dst);

			Update(MaintenanceOrderTemplate);

			return Ok(childSerializer.ToModel(RouteChecklists));
		}

		/// <summary>
		/// Removes the addressed checklist row and saves the template.
		/// </summary>
		[HttpDelete]
		[ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteTasks({RouteTasksLineNum})/RouteChecklists({RouteChecklistsLineNum})")]
		public IHttpActionResult DeleteRouteChecklist([FromODataUri]string Code, [FromODataUri]int RouteTemplatesLineNum, [FromODataUri]int RouteTasksLineNum, [FromODataUri]int RouteChecklistsLineNum) { 
			MaintenanceOrderTemplateFromAPI MaintenanceOrderTemplate = GetObjectInstance(Code);

			 
RouteTemplateFromAPI RouteTemplates = MaintenanceOrderTemplate.RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
			if(RouteTemplates is null){
				throw new NotFoundException("RouteTemplates", "RouteTemplates");
			}

RouteTaskFromAPI RouteTasks = MaintenanceOrderTemplate.RouteTasks.FirstOrDefault(item => RouteTasksLineNum == item.U_LineNum && RouteTemplates.U_LineNum == item.U_TemplateLineNo);
			if(RouteTasks is null){
				throw new NotFoundException("RouteTasks", "RouteTasks");
			}
// The search goes through the master bean's Childs, so the match is a child bean whose
// CurrentPosition can be used for deletion. The match must belong to the parent task, carry the
// requested line number and pass IsRowFilled.
IUDOChildBean selectedInstance = (MaintenanceOrderTemplate.RouteChecklists as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as RouteChecklistFromAPI).U_RouteTaskLineNum == RouteTasks.U_LineNum) && (childBean as RouteChecklistFromAPI).U_LineNum == RouteChecklistsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
			if(selectedInstance is not null)
			{
				// The position of the matched bean selects which row DelRowAtPos removes from the
				// checklist collection.
				int position = (selectedInstance as IAdvancedUDOChildBean).CurrentPosition;				
				MaintenanceOrderTemplate.RouteChecklists.DelRowAtPos(position);
			}else{
				// NotFoundException is thrown when no filled checklist row matches.
				throw new NotFoundException("RouteTasks", "RouteTasks");
			}

			// The deletion is stored only when the template is saved here.
			Update(MaintenanceOrderTemplate);

			return Ok();
		}

		/// <summary>
		/// Lists the materials of one route template as a queryable, so EnableQuery can filter,
		/// sort and page them.
		/// </summary>
		[HttpGet]
		[EnableQuery (MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/RouteTemplates({RouteTemplatesLineNum})/RouteMaterials")]
		public IQueryable<RouteMaterial> GetRouteMaterial([FromODataUri]string Code, [FromODataUri]int RouteTemplatesLineNum){
			MaintenanceOrderTemplateFromAPI MaintenanceOrderTemplate = GetObjectInstance(Code);

			// Like GetRouteChecklist, this reads from the serialized model, where materials are
			// nested under their route template.
			RouteTemplate RouteTemplates = Serializer.ToModel(MaintenanceOrderTemplate).RouteTemplates.FirstOrDefault(item => RouteTemplatesLineNum == item.U_LineNum);
			if(RouteTemplates is null){
				throw new NotFoundException("RouteTemplates", "RouteTemplates");
			}

			// A template with no materials gives an empty result, not an error.
			return RouteTemplates.RouteMaterials.AsQueryable();
		}

	}
}
