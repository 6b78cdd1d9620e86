/*
 * Exposes two child collections of a TemplateCheckpoint, Findings and CheckPointValues, as OData
 * sub-routes under the object's Code, with full read, create, replace, patch and delete actions
 * for each. Every action first loads the parent object with GetObjectInstance(Code). Reads convert
 * the whole parent to its model through the controller's Serializer and then pick the child list
 * or one row. Writes fetch a child-row serializer from ISerializerHandler, change the loaded
 * parent in place and then call Update(udo). Rows are addressed by their U_LineNum value, not by
 * list position.
 */
using System.Collections.Generic;
using System.Linq;

using Microsoft.AspNet.OData.Routing;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint;
using Microsoft.AspNet.OData;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix(nameof(TemplateCheckpoint))]
    public class TemplateCheckpointController : ProcessForceODataController<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.TemplateCheckpoint, CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint.ITemplateCheckpoint, string> { 
		/// <summary>
		/// These overrides hand the base controller its table, key field and object type;
		/// nameof(TemplateCheckpoint.Code) yields "Code", which matches the {Code} segment used in
		/// every route below.
		/// </summary>
		protected override string TableName  => "@CT_PF_OTCH"; 
		protected override string KeyName => nameof(TemplateCheckpoint.Code); 
		protected override string ObjectType => nameof(TemplateCheckpoint); 
		protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.VersionOsProject;
		
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Findings")]
		public IQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.Findings> GetFindings([FromODataUri] string Code)
		{
			// The whole parent is converted to its model and its Findings list is returned as
			// IQueryable, so EnableQuery applies $filter, $orderby and similar options to that
			// in-memory list.
			ITemplateCheckpoint udo = GetObjectInstance(Code);
			return ((EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.TemplateCheckpoint, ITemplateCheckpoint>)Serializer).ToModel(udo).Findings.AsQueryable();
		}

		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Findings({FindingsLineNum})")]
		public SingleResult<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.Findings> GetFindings([FromODataUri] string Code, [FromODataUri] int FindingsLineNum)
		{
			ITemplateCheckpoint udo = GetObjectInstance(Code);
			// The match is on U_LineNum, not on index: a request for Findings(3) returns the row
			// whose U_LineNum is 3 even if that row sits first in the list.
			var child = ((EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.TemplateCheckpoint, ITemplateCheckpoint>)Serializer).ToModel(udo).Findings.FirstOrDefault(item => FindingsLineNum == item.U_LineNum);
			if(child == null) throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("Findings", "Findings");
			// The single row is wrapped in a one-item queryable so that SingleResult still lets
			// $select and $expand apply to it.
			return SingleResult.Create(new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.Findings>() { child}.AsQueryable());
		}

		[HttpPost]
		[ODataRoute("({Code})/Findings")]
		public IHttpActionResult PostFindings([FromODataUri] string Code, Findings model)
		{
			ITemplateCheckpoint udo = GetObjectInstance(Code);
			// The child serializer is looked up by the IFindings interface type and cast with as.
			var serializer = GetService<ISerializerHandler>().Get(typeof(IFindings)) as ProcessForceUdoChildBeanSerializer<Findings, IFindings>;

			// Add appends an empty row, and SetCurrentLine then selects the last index, which is
			// that new row. FillNew receives the collection rather than a row, so the new row must
			// be current before it is filled.
			udo.Findings.Add();
			udo.Findings.SetCurrentLine(udo.Findings.Count - 1);
			serializer.FillNew(udo.Findings, model);
			// The new row is persisted only here. Returning before Update would leave the change
			// on the loaded object alone.
			Update(udo);
			// The response is converted from the collection, whose current line is still the row
			// that was just added.
			return Ok(serializer.ToModel(udo.Findings));
		}

		[HttpPut]
		[ODataRoute("({Code})/Findings({FindingsLineNum})")]
		public IHttpActionResult PutFindings([FromODataUri] string Code, [FromODataUri] int FindingsLineNum, Findings model)
		{
			var udo = GetObjectInstance(Code);
			var serializer = GetService<ISerializerHandler>().Get(typeof(IFindings)) as ProcessForceUdoChildBeanSerializer<Findings, IFindings>;
			// Put searches the live Findings rows rather than a converted model, because the row
			// found here is the one that gets overwritten.
			var child = udo.Findings.FirstOrDefault(item => FindingsLineNum == item.U_LineNum);
			if (child == null) { throw new NotFoundException("Findings not found", "Findings not found"); }
			// The complete request model is written onto the row, so this acts as a full
			// replacement of its fields.
			serializer.Update(child, model);
			Update(udo);
			return Ok(serializer.ToModel(child));
		}

		[HttpPatch]
		[ODataRoute("({Code})/Findings({FindingsLineNum})")]
		public IHttpActionResult PatchFindings([FromODataUri] string Code, [FromODataUri] int FindingsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.Findings> model)
		{
			var udo = GetObjectInstance(Code);
			var serializer = GetService<ISerializerHandler>().Get(typeof(IFindings)) as ProcessForceUdoChildBeanSerializer<Findings, IFindings>;
			var child = udo.Findings.FirstOrDefault(item => FindingsLineNum == item.U_LineNum);
			if (child == null) { throw new NotFoundException("Findings", "Findings"); }
			// Patch converts the stored row to a model first and applies only the delta's fields
			// to it. It then writes that whole model back, so fields absent from the request keep
			// their stored values.
			var entity = serializer.ToModel(child);
			model.Patch(entity);
			serializer.Update(child, entity);
			Update(udo);
			return Ok(serializer.ToModel(child));
		}
	
		[HttpDelete]
		[ODataRoute("({Code})/Findings({FindingsLineNum})")]
		public IHttpActionResult DeleteFindings([FromODataUri] string Code, [FromODataUri] int FindingsLineNum)
		{
			var udo = GetObjectInstance(Code);
			// The search runs over the master bean's child rows and also requires IsRowFilled, so
			// an unfilled row that shares the same U_LineNum is not chosen.
			var child = (udo.Findings as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IFindings).U_LineNum == FindingsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
			if (child != null)
			{
				// DelRowAtPos needs a position, which is taken from the matched row's
				// CurrentPosition rather than from U_LineNum.
				var position = (child as IAdvancedUDOChildBean).CurrentPosition;
				udo.Findings.DelRowAtPos(position);

			}
			else
			{
				// Without a matching filled row the request fails here, and Update below is never
				// reached.
				throw new NotFoundException("udo", "udo");
			}
			// The removal takes effect only once the parent object is saved here.
			Update(udo);
			return Ok();
		}

		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/CheckPointValues")]
		public IQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.CheckPointValues> GetCheckPointValues([FromODataUri] string Code)
		{
			ITemplateCheckpoint udo = GetObjectInstance(Code);
			// The CheckPointValues reads follow the same pattern as Findings: convert the whole
			// parent, then query its list in memory.
			return ((EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.TemplateCheckpoint, ITemplateCheckpoint>)Serializer).ToModel(udo).CheckPointValues.AsQueryable();
		}

		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/CheckPointValues({CheckPointValuesLineNum})")]
		public SingleResult<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.CheckPointValues> GetCheckPointValues([FromODataUri] string Code, [FromODataUri] int CheckPointValuesLineNum)
		{
			ITemplateCheckpoint udo = GetObjectInstance(Code);
			// Here too the row is chosen by U_LineNum, and a missing row raises NotFoundException
			// instead of returning an empty result.
			var child = ((EntitySerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.TemplateCheckpoint, ITemplateCheckpoint>)Serializer).ToModel(udo).CheckPointValues.FirstOrDefault(item => CheckPointValuesLineNum == item.U_LineNum);
			if(child == null) throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CheckPointValues", "CheckPointValues");
			return SingleResult.Create(new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.CheckPointValues>() { child}.AsQueryable());
		}

		[HttpPost]
		[ODataRoute("({Code})/CheckPointValues")]
		public IHttpActionResult PostCheckPointValues([FromODataUri] string Code, CheckPointValues model)
		{
			ITemplateCheckpoint udo = GetObjectInstance(Code);
			// The child serializer is resolved by the ICheckPointValues interface type. Its
			// FillNew, Update and ToModel calls drive the write actions below.
			var serializer = GetService<ISerializerHandler>().Get(typeof(ICheckPointValues)) as ProcessForceUdoChildBeanSerializer<CheckPointValues, ICheckPointValues>;

			// The new row is appended and made current before FillNew, for the same reason as in
			// PostFindings.
			udo.CheckPointValues.Add();
			udo.CheckPointValues.SetCurrentLine(udo.CheckPointValues.Count - 1);
			serializer.FillNew(udo.CheckPointValues, model);
			Update(udo);
			return Ok(serializer.ToModel(udo.CheckPointValues));
		}

		[HttpPut]
		[ODataRoute("({Code})/CheckPointValues({CheckPointValuesLineNum})")]
		public IHttpActionResult PutCheckPointValues([FromODataUri] string Code, [FromODataUri] int CheckPointValuesLineNum, CheckPointValues model)
		{
			var udo = GetObjectInstance(Code);
			var serializer = GetService<ISerializerHandler>().Get(typeof(ICheckPointValues)) as ProcessForceUdoChildBeanSerializer<CheckPointValues, ICheckPointValues>;
			var child = udo.CheckPointValues.FirstOrDefault(item => CheckPointValuesLineNum == item.U_LineNum);
			if (child == null) { throw new NotFoundException("CheckPointValues not found", "CheckPointValues not found"); }
			// This replaces every field of the matched row with the request model before the
			// parent is saved.
			serializer.Update(child, model);
			Update(udo);
			return Ok(serializer.ToModel(child));
		}

		[HttpPatch]
		[ODataRoute("({Code})/CheckPointValues({CheckPointValuesLineNum})")]
		public IHttpActionResult PatchCheckPointValues([FromODataUri] string Code, [FromODataUri] int CheckPointValuesLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint.CheckPointValues> model)
		{
			var udo = GetObjectInstance(Code);
			var serializer = GetService<ISerializerHandler>().Get(typeof(ICheckPointValues)) as ProcessForceUdoChildBeanSerializer<CheckPointValues, ICheckPointValues>;
			var child = udo.CheckPointValues.FirstOrDefault(item => CheckPointValuesLineNum == item.U_LineNum);
			if (child == null) { throw new NotFoundException("CheckPointValues", "CheckPointValues"); }
			// The stored row is round-tripped through its model so the partial delta changes only
			// the fields it carries.
			var entity = serializer.ToModel(child);
			model.Patch(entity);
			serializer.Update(child, entity);
			Update(udo);
			return Ok(serializer.ToModel(child));
		}
	
		[HttpDelete]
		[ODataRoute("({Code})/CheckPointValues({CheckPointValuesLineNum})")]
		public IHttpActionResult DeleteCheckPointValues([FromODataUri] string Code, [FromODataUri] int CheckPointValuesLineNum)
		{
			var udo = GetObjectInstance(Code);
			// Only filled rows with the requested U_LineNum qualify, and the first such row found
			// is the one deleted.
			var child = (udo.CheckPointValues as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ICheckPointValues).U_LineNum == CheckPointValuesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
			if (child != null)
			{
				var position = (child as IAdvancedUDOChildBean).CurrentPosition;
				udo.CheckPointValues.DelRowAtPos(position);

			}
			else
			{
				throw new NotFoundException("udo", "udo");
			}
			// The parent is saved only after a row was found and removed.
			Update(udo);
			return Ok();
		}

	}
}
