/*
 * Exposes one resource header object and its four child line collections (Properties, Attachments,
 * LinkedTools, PlanningInformation) as OData navigation routes under the "Resource" prefix. Every
 * action first loads the header bean by Code through the base controller. Reads serialize the
 * whole bean and pick the child collection or one line from the model. Writes change the child
 * rows on the bean through a serializer looked up per child interface, then save by calling Update
 * on the whole header bean. Child lines are addressed by their U_LineNum value, not by list index.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
	/// <summary>
	/// Every route below is relative to this prefix, so a request such as GET
	/// Resource('R1')/Properties(2) binds Code to R1 and the line number to 2.
	/// </summary>
	[ODataRoutePrefix("Resource")]
	public class ResourceController : ProcessForceODataController<Resource, IResource, string>
	{
		/// <summary>
		/// The table, key and object-type values are read by the base controller. Nothing in this
		/// file refers to them directly.
		/// </summary>
		protected override string TableName => "@CT_PF_ORSC";

		/// <summary>
		/// Matches the {Code} segment that every route in this controller binds.
		/// </summary>
		protected override string KeyName => "Code";

		protected override string ObjectType => "Resource";

		/// <summary>
		/// Passed to the base controller as the object's version setting.
		/// </summary>
		protected override eUDOVersion UDOVersion => eUDOVersion.Header;

		//Properties
		#region Properties
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Properties")]
		public IQueryable<ResourceProperties> GetResourceProperties([FromODataUri]string Code)
		{
			// The whole header is serialized and only its Properties list is returned, so
			// EnableQuery applies $filter, $orderby and paging in memory over that list.
			var bean = GetObjectInstance(Code);
			return Serializer.ToModel(bean).Properties.AsQueryable();
		}

		/// <summary>
		/// Looks a line up by its U_LineNum value rather than its position. If a row with U_LineNum
		/// 4 sits at index 2, Properties(4) still returns it.
		/// </summary>
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Properties({PropertiesLineNum})")]
		public SingleResult<ResourceProperties> GetResourceProperties([FromODataUri]string Code, [FromODataUri]int PropertiesLineNum)
		{
			var bean = GetObjectInstance(Code);

			// If two rows share the same U_LineNum, FirstOrDefault returns the earlier one.
			var model = Serializer.ToModel(bean).Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum); ;

			// No row with that line number raises NotFoundException instead of returning an empty
			// result.
			if (model == null)
			{
				throw new NotFoundException("Properties", "Properties");
			}

			// Wrapping the single model in SingleResult lets EnableQuery still apply $select and
			// $expand to one entity.
			return SingleResult.Create(new List<ResourceProperties> { model }.AsQueryable());
		}
		[HttpPost]
		[ODataRoute("({Code})/Properties")]
		public IHttpActionResult PostResourceProperties([FromODataUri]string Code, ResourceProperties model)
		{
			var bean = GetObjectInstance(Code);
			// The child serializer is resolved per request from ISerializerHandler, keyed by the
			// child interface type, and cast with `as` to the typed child serializer.
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourceProperties)) as ProcessForceUdoChildBeanSerializer<ResourceProperties, IResourceProperties>;
			bean.Properties.Add();
			bean.Properties.SetCurrentLine(bean.Properties.Count - 1);
			serializer.FillNew(bean.Properties, model);
			// Saves the whole header bean, so the new child row is persisted together with the
			// header.
			Update(bean);
			// Serializes the collection at its current line, which is the row just added, and
			// returns it.
			return Ok(serializer.ToModel(bean.Properties));
		}
		/// <summary>
		/// Full replacement: serializer.Update writes every field of the incoming model onto the
		/// matched row bean.
		/// </summary>
		[HttpPut]
		[ODataRoute("({Code})/Properties({PropertiesLineNum})")]
		public IHttpActionResult PutResourceProperties([FromODataUri]string Code, [FromODataUri]int PropertiesLineNum, ResourceProperties model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourceProperties)) as ProcessForceUdoChildBeanSerializer<ResourceProperties, IResourceProperties>;
			// Unlike the GET action, this searches the live bean collection, because the row
			// object found here is the one that gets modified and saved.
			var properties = bean.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);

			if (properties == null)
			{
				throw new NotFoundException("Properties not found", "Properties not found");
			}
			// The row is changed in place, and the Update(bean) call after it saves the header
			// together with all its children.
			serializer.Update(properties, model);
			Update(bean);
			return Ok(serializer.ToModel(properties));
		}
		/// <summary>
		/// Partial update: the stored row is first serialized to a model, the delta is applied onto
		/// it, and the merged model is written back. Fields missing from the request body keep
		/// their stored values.
		/// </summary>
		[HttpPatch]
		[ODataRoute("({Code})/Properties({PropertiesLineNum})")]
		public IHttpActionResult PatchResourceProperties([FromODataUri]string Code, [FromODataUri]int PropertiesLineNum, DeepDelta<ResourceProperties> model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourceProperties)) as ProcessForceUdoChildBeanSerializer<ResourceProperties, IResourceProperties>;
			var properties = bean.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
			if (properties == null)
			{
				throw new NotFoundException("Properties", "Properties");
			}
			// Serializing the current row first gives Patch a complete model to change, so Update
			// receives every field, not just the sent ones.
			var props = serializer.ToModel(properties);
			model.Patch(props);
			serializer.Update(properties, props);
			Update(bean);
			// Re-serializes the row after saving so the response shows the merged values.
			return Ok(serializer.ToModel(properties));
		}
		/// <summary>
		/// Removes a child line by U_LineNum. The search runs over the master bean's Childs list
		/// rather than the Properties collection. Only rows for which IsRowFilled returns true can
		/// match.
		/// </summary>
		[HttpDelete]
		[ODataRoute("({Code})/Properties({PropertiesLineNum})")]
		public IHttpActionResult DeleteResourceProperties([FromODataUri]string Code, [FromODataUri] int PropertiesLineNum)
		{
			IResource bean = GetObjectInstance(Code);
			// Each child is cast with `as` both to the line interface, to read U_LineNum, and to
			// IAdvancedUDOChildBean, to call IsRowFilled.
			var udo = (bean.Properties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
															 (childBean as IResourceProperties).U_LineNum == PropertiesLineNum
															 && (childBean as IAdvancedUDOChildBean).IsRowFilled()
															);
			if (udo != null)
			{
				// The row's position inside its collection comes from the matched child's
				// CurrentPosition and is passed to DelRowAtPos.
				int position = (udo as IAdvancedUDOChildBean).CurrentPosition;
				bean.Properties.DelRowAtPos(position);
			}
			else
			{
				throw new NotFoundException("udo", "udo");
			}
			// Runs only after a row was removed. The not-found branch throws before reaching the
			// save.
			Update(bean);
			return Ok();
		}
		#endregion
		//Attachments
		#region Attachments
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Attachments")]
		public IQueryable<ResourceAttachments> GetResourceAttachments([FromODataUri]string Code)
		{
			// Serializes the whole header and returns its Attachments list for EnableQuery to
			// filter and page in memory.
			var bean = GetObjectInstance(Code);
			return Serializer.ToModel(bean).Attachments.AsQueryable();
		}

		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
		public SingleResult<ResourceAttachments> GetResourceAttachments([FromODataUri]string Code, [FromODataUri]int AttachmentsLineNum)
		{
			var bean = GetObjectInstance(Code);

			// Matches the attachment line by U_LineNum. When line numbers repeat, the first row in
			// list order wins.
			var model = Serializer.ToModel(bean).Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum); ;

			if (model == null)
			{
				throw new NotFoundException("Attachments", "Attachments");
			}

			// A single-item queryable so $select and $expand still apply to one attachment.
			return SingleResult.Create(new List<ResourceAttachments> { model }.AsQueryable());
		}
		[HttpPost]
		[ODataRoute("({Code})/Attachments")]
		public IHttpActionResult PostResourceAttachments([FromODataUri]string Code, ResourceAttachments model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourceAttachments)) as ProcessForceUdoChildBeanSerializer<ResourceAttachments, IResourceAttachments>;
			// Same order as for Properties: add, set the current line to Count - 1, then fill, so
			// FillNew writes the newly appended attachment row.
			bean.Attachments.Add();
			bean.Attachments.SetCurrentLine(bean.Attachments.Count - 1);
			serializer.FillNew(bean.Attachments, model);
			Update(bean);
			// The response is read from the collection's current line, which is the row just
			// appended.
			return Ok(serializer.ToModel(bean.Attachments));
		}
		[HttpPut]
		[ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
		public IHttpActionResult PutResourceAttachments([FromODataUri]string Code, [FromODataUri]int AttachmentsLineNum, ResourceAttachments model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourceAttachments)) as ProcessForceUdoChildBeanSerializer<ResourceAttachments, IResourceAttachments>;
			// Searches the live attachment beans, so the update below changes the row that
			// Update(bean) will save.
			var attachments = bean.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);

			if (attachments == null)
			{
				throw new NotFoundException("Attachments not found", "Attachments not found");
			}
			serializer.Update(attachments, model);
			Update(bean);
			return Ok(serializer.ToModel(attachments));
		}
		[HttpPatch]
		[ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
		public IHttpActionResult PatchResourceAttachments([FromODataUri]string Code, [FromODataUri]int AttachmentsLineNum, DeepDelta<ResourceAttachments> model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourceAttachments)) as ProcessForceUdoChildBeanSerializer<ResourceAttachments, IResourceAttachments>;
			var attachments = bean.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
			if (attachments == null)
			{
				throw new NotFoundException("Attachments", "Attachments");
			}
			// Read, patch, write back: the delta changes only the fields it carries on a full copy
			// of the stored attachment.
			var props = serializer.ToModel(attachments);
			model.Patch(props);
			serializer.Update(attachments, props);
			Update(bean);
			return Ok(serializer.ToModel(attachments));
		}
		[HttpDelete]
		[ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
		public IHttpActionResult DeleteResourceAttachments([FromODataUri]string Code, [FromODataUri] int AttachmentsLineNum)
		{
			IResource bean = GetObjectInstance(Code);
			// Only filled rows with a matching line number can be removed. An unfilled row with
			// the same U_LineNum is skipped.
			var udo = (bean.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
															 (childBean as IResourceAttachments).U_LineNum == AttachmentsLineNum
															 && (childBean as IAdvancedUDOChildBean).IsRowFilled()
															);
			if (udo != null)
			{
				int position = (udo as IAdvancedUDOChildBean).CurrentPosition;
				// Deletes by the child's position, and Update(bean) below saves the header without
				// that row.
				bean.Attachments.DelRowAtPos(position);
			}
			else
			{
				throw new NotFoundException("udo", "udo");
			}
			Update(bean);
			return Ok();
		}
		#endregion
		//LinkedTools
		#region LinkedTools
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/LinkedTools")]
		public IQueryable<ResourceLinkedTools> GetResourceLinkedTools([FromODataUri]string Code)
		{
			var bean = GetObjectInstance(Code);
			// The LinkedTools list is projected from the fully serialized header, so building the
			// model costs the same whatever $top is.
			return Serializer.ToModel(bean).LinkedTools.AsQueryable();
		}

		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/LinkedTools({LinkedToolsLineNum})")]
		public SingleResult<ResourceLinkedTools> GetResourceLinkedTools([FromODataUri]string Code, [FromODataUri]int LinkedToolsLineNum)
		{
			var bean = GetObjectInstance(Code);

			// LinkedTools(n) selects the row whose U_LineNum equals n, whatever its index.
			var model = Serializer.ToModel(bean).LinkedTools.FirstOrDefault(item => LinkedToolsLineNum == item.U_LineNum); ;

			if (model == null)
			{
				throw new NotFoundException("LinkedTools", "LinkedTools");
			}

			return SingleResult.Create(new List<ResourceLinkedTools> { model }.AsQueryable());
		}
		[HttpPost]
		[ODataRoute("({Code})/LinkedTools")]
		public IHttpActionResult PostResourceLinkedTools([FromODataUri]string Code, ResourceLinkedTools model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourceLinkedTools)) as ProcessForceUdoChildBeanSerializer<ResourceLinkedTools, IResourceLinkedTools>;
			// Creates the linked-tool row and points the collection at it before FillNew copies
			// the request model in.
			bean.LinkedTools.Add();
			bean.LinkedTools.SetCurrentLine(bean.LinkedTools.Count - 1);
			serializer.FillNew(bean.LinkedTools, model);
			Update(bean);
			return Ok(serializer.ToModel(bean.LinkedTools));
		}
		[HttpPut]
		[ODataRoute("({Code})/LinkedTools({LinkedToolsLineNum})")]
		public IHttpActionResult PutResourceLinkedTools([FromODataUri]string Code, [FromODataUri]int LinkedToolsLineNum, ResourceLinkedTools model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourceLinkedTools)) as ProcessForceUdoChildBeanSerializer<ResourceLinkedTools, IResourceLinkedTools>;
			// The lookup runs on bean rows, not serialized models, because the found row is the
			// object handed to serializer.Update.
			var linkedtools = bean.LinkedTools.FirstOrDefault(item => LinkedToolsLineNum == item.U_LineNum);

			if (linkedtools == null)
			{
				throw new NotFoundException("LinkedTools not found", "LinkedTools not found");
			}
			serializer.Update(linkedtools, model);
			Update(bean);
			return Ok(serializer.ToModel(linkedtools));
		}
		[HttpPatch]
		[ODataRoute("({Code})/LinkedTools({LinkedToolsLineNum})")]
		public IHttpActionResult PatchResourceLinkedTools([FromODataUri]string Code, [FromODataUri]int LinkedToolsLineNum, DeepDelta<ResourceLinkedTools> model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourceLinkedTools)) as ProcessForceUdoChildBeanSerializer<ResourceLinkedTools, IResourceLinkedTools>;
			var linkedtools = bean.LinkedTools.FirstOrDefault(item => LinkedToolsLineNum == item.U_LineNum);
			if (linkedtools == null)
			{
				throw new NotFoundException("LinkedTools", "LinkedTools");
			}
			// Starting from the stored row's model means a body carrying only one property changes
			// just that property.
			var props = serializer.ToModel(linkedtools);
			model.Patch(props);
			serializer.Update(linkedtools, props);
			Update(bean);
			return Ok(serializer.ToModel(linkedtools));
		}
		[HttpDelete]
		[ODataRoute("({Code})/LinkedTools({LinkedToolsLineNum})")]
		public IHttpActionResult DeleteResourceLinkedTools([FromODataUri]string Code, [FromODataUri] int LinkedToolsLineNum)
		{
			IResource bean = GetObjectInstance(Code);
			// The master bean's Childs list is searched with the same line-number and filled-row
			// rule as the other deletes.
			var udo = (bean.LinkedTools as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
															 (childBean as IResourceLinkedTools).U_LineNum == LinkedToolsLineNum
															 && (childBean as IAdvancedUDOChildBean).IsRowFilled()
															);
			if (udo != null)
			{
				int position = (udo as IAdvancedUDOChildBean).CurrentPosition;
				bean.LinkedTools.DelRowAtPos(position);
			}
			else
			{
				throw new NotFoundException("udo", "udo");
			}
			Update(bean);
			return Ok();
		}
		#endregion
		//PlanningInformation
		#region PlanningInformation
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/PlanningInformation")]
		public IQueryable<ResourcePlanningInformation> GetResourcePlanningInformation([FromODataUri]string Code)
		{
			var bean = GetObjectInstance(Code);
			// Returns PlanningInformation lines from the serialized header, and EnableQuery
			// applies the query options to them.
			return Serializer.ToModel(bean).PlanningInformation.AsQueryable();
		}

		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/PlanningInformation({PlanningInformationLineNum})")]
		public SingleResult<ResourcePlanningInformation> GetResourcePlanningInformation([FromODataUri]string Code, [FromODataUri]int PlanningInformationLineNum)
		{
			var bean = GetObjectInstance(Code);

			// U_LineNum identifies the planning line. A missing number raises NotFoundException
			// just below.
			var model = Serializer.ToModel(bean).PlanningInformation.FirstOrDefault(item => PlanningInformationLineNum == item.U_LineNum); ;

			if (model == null)
			{
				throw new NotFoundException("PlanningInformation", "PlanningInformation");
			}

			return SingleResult.Create(new List<ResourcePlanningInformation> { model }.AsQueryable());
		}
		[HttpPost]
		[ODataRoute("({Code})/PlanningInformation")]
		public IHttpActionResult PostResourcePlanningInformation([FromODataUri]string Code, ResourcePlanningInformation model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourcePlanningInformation)) as ProcessForceUdoChildBeanSerializer<ResourcePlanningInformation, IResourcePlanningInformation>;
			// Add, SetCurrentLine(Count - 1) and FillNew run in that order so the data lands in
			// the appended planning row.
			bean.PlanningInformation.Add();
			bean.PlanningInformation.SetCurrentLine(bean.PlanningInformation.Count - 1);
			serializer.FillNew(bean.PlanningInformation, model);
			Update(bean);
			return Ok(serializer.ToModel(bean.PlanningInformation));
		}
		[HttpPut]
		[ODataRoute("({Code})/PlanningInformation({PlanningInformationLineNum})")]
		public IHttpActionResult PutResourcePlanningInformation([FromODataUri]string Code, [FromODataUri]int PlanningInformationLineNum, ResourcePlanningInformation model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourcePlanningInformation)) as ProcessForceUdoChildBeanSerializer<ResourcePlanningInformation, IResourcePlanningInformation>;
			// Finds the planning row bean to overwrite. Every field of the incoming model replaces
			// the stored values.
			var planninginformation = bean.PlanningInformation.FirstOrDefault(item => PlanningInformationLineNum == item.U_LineNum);

			if (planninginformation == null)
			{
				throw new NotFoundException("PlanningInformation not found", "PlanningInformation not found");
			}
			serializer.Update(planninginformation, model);
			Update(bean);
			return Ok(serializer.ToModel(planninginformation));
		}
		[HttpPatch]
		[ODataRoute("({Code})/PlanningInformation({PlanningInformationLineNum})")]
		public IHttpActionResult PatchResourcePlanningInformation([FromODataUri]string Code, [FromODataUri]int PlanningInformationLineNum, DeepDelta<ResourcePlanningInformation> model)
		{
			var bean = GetObjectInstance(Code);
			var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IResourcePlanningInformation)) as ProcessForceUdoChildBeanSerializer<ResourcePlanningInformation, IResourcePlanningInformation>;
			var planninginformation = bean.PlanningInformation.FirstOrDefault(item => PlanningInformationLineNum == item.U_LineNum);
			if (planninginformation == null)
			{
				throw new NotFoundException("PlanningInformation", "PlanningInformation");
			}
			// Serializes the stored planning row so the delta is merged onto its current values
			// before they are written back.
			var props = serializer.ToModel(planninginformation);
			model.Patch(props);
			serializer.Update(planninginformation, props);
			Update(bean);
			return Ok(serializer.ToModel(planninginformation));
		}
		[HttpDelete]
		[ODataRoute("({Code})/PlanningInformation({PlanningInformationLineNum})")]
		public IHttpActionResult DeleteResourcePlanningInformation([FromODataUri]string Code, [FromODataUri] int PlanningInformationLineNum)
		{
			IResource bean = GetObjectInstance(Code);
			// Finds a filled planning row with the given U_LineNum among the master bean's
			// children, whose CurrentPosition is then used for the removal.
			var udo = (bean.PlanningInformation as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
															 (childBean as IResourcePlanningInformation).U_LineNum == PlanningInformationLineNum
															 && (childBean as IAdvancedUDOChildBean).IsRowFilled()
															);
			if (udo != null)
			{
				int position = (udo as IAdvancedUDOChildBean).CurrentPosition;
				bean.PlanningInformation.DelRowAtPos(position);
			}
			else
			{
				throw new NotFoundException("udo", "udo");
			}
			// Saves the header with the planning row removed. Ok() returns no body.
			Update(bean);
			return Ok();
		}
		#endregion
	}
}
