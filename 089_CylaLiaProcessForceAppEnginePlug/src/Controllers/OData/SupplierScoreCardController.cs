/*
 * Exposes OData routes under the SupplierScoreCard prefix for reading and editing the Attachments
 * lines of one score card, which is addressed by its Code. Each action loads the parent with
 * GetObjectInstance and works on its Attachments collection. Write actions then save the whole
 * parent with Update before returning. Lines are matched by U_LineNum, not by their position in
 * the collection, and a line that is not found ends in NotFoundException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SupplierScoreCard;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
	[ODataRoutePrefix("SupplierScoreCard")]
	public class SupplierScoreCardController: ProcessForceODataController<SupplierScoreCard, ISupplierScoreCard, string>
	{
		protected override string TableName => "@CT_PF_BSSC"; 
		/// <summary>
		/// The key field is Code, the same name as the {Code} segment that every route below takes.
		/// </summary>
		protected override string KeyName => "Code"; 
		protected override string ObjectType => "SupplierScoreCard";
		protected override eUDOVersion UDOVersion => eUDOVersion.AdvancedUDO;

		#region Attachments

		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Attachments")]
		public IQueryable<SupplierScoreCardAttachments> GetSupplierScoreCardAttachments([FromODataUri] string Code)
		{
			var instance = GetObjectInstance(Code);
			// The full parent model is serialized and its Attachments list is queried in memory,
			// so EnableQuery options apply to that list.
			return Serializer.ToModel(instance).Attachments.AsQueryable();
		}

		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
		public SingleResult<SupplierScoreCardAttachments> GetSupplierScoreCardAttachments([FromODataUri] string Code, [FromODataUri] int AttachmentsLineNum)
		{
			var instance = GetObjectInstance(Code);
			// The match is on U_LineNum. For example, AttachmentsLineNum 3 finds the line whose
			// U_LineNum is 3 even when that line is first in the list.
			var line = Serializer.ToModel(instance).Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
			if(line == null)
				throw new NotFoundException("Attachments", "Attachments");
			// The single found line is wrapped as a one-item queryable so EnableQuery can still
			// shape the response.
			return SingleResult.Create(new[] {line}.AsQueryable());
		}

		[HttpPost]
		[ODataRoute("({Code})/Attachments")]
		public IHttpActionResult PostSupplierScoreCardAttachments([FromODataUri] string Code, SupplierScoreCardAttachments model)
		{
			var instance = GetObjectInstance(Code);
			var serializer = GetService<ISerializerHandler>().Get(typeof(ISupplierScoreCardAttachments)) as ProcessForceUdoChildBeanSerializer<SupplierScoreCardAttachments, ISupplierScoreCardAttachments>;
			// A new row is appended and the current line is moved to it (Count - 1), so FillNew
			// fills that row rather than whichever line was current before.
			instance.Attachments.Add();
			instance.Attachments.SetCurrentLine(instance.Attachments.Count - 1);
			serializer.FillNew(instance.Attachments, model);
			Update(instance);
			return Ok(serializer.ToModel(instance.Attachments));
		}

		[HttpPut]
		[ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
		public IHttpActionResult PutSupplierScoreCardAttachments([FromODataUri] string Code, [FromODataUri] int AttachmentsLineNum, SupplierScoreCardAttachments model)
		{
			var instance = GetObjectInstance(Code);
			var serializer = GetService<ISerializerHandler>().Get(typeof(ISupplierScoreCardAttachments)) as ProcessForceUdoChildBeanSerializer<SupplierScoreCardAttachments, ISupplierScoreCardAttachments>;
			var line = instance.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
			if(line == null)
				throw new NotFoundException("Attachments not found", "Attachments not found");
			// PUT writes every field of the supplied model onto the stored line.
			serializer.Update(line, model);
			Update(instance);
			return Ok(serializer.ToModel(line));
		}

		[HttpPatch]
		[ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
		public IHttpActionResult PatchSupplierScoreCardAttachments([FromODataUri] string Code, [FromODataUri] int AttachmentsLineNum, DeepDelta<SupplierScoreCardAttachments> model)
		{
			var instance = GetObjectInstance(Code);
			var serializer = GetService<ISerializerHandler>().Get(typeof(ISupplierScoreCardAttachments)) as ProcessForceUdoChildBeanSerializer<SupplierScoreCardAttachments, ISupplierScoreCardAttachments>;
			var line = instance.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
			if(line == null)
				throw new NotFoundException("Attachments", "Attachments");
			// The stored line is turned into a model, and the delta changes only the fields the
			// request sent. The whole model is then written back, so unsent fields keep their
			// stored values.
			var lineModel = serializer.ToModel(line);
			model.Patch(lineModel);
			serializer.Update(line, lineModel);
			Update(instance);
			return Ok(serializer.ToModel(line));
		}

		[HttpDelete]
		[ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
		public IHttpActionResult DeleteSupplierScoreCardAttachments([FromODataUri] string Code, [FromODataUri] int AttachmentsLineNum)
		{
			var instance = GetObjectInstance(Code);
			// The search runs over the master bean's Childs list. It takes the first child whose
			// U_LineNum matches and whose row IsRowFilled, so unfilled rows with the same number
			// are skipped.
			var childObj = ((IEnumerable<IUDOChildBean>)(instance.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs).FirstOrDefault(childBean => (childBean as ISupplierScoreCardAttachments).U_LineNum == AttachmentsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
			if(childObj != null)
			{
				// The row is deleted at the CurrentPosition of the matched child.
				var childToRemoveIndex = (childObj as IAdvancedUDOChildBean).CurrentPosition;
				instance.Attachments.DelRowAtPos(childToRemoveIndex);
			}
			else
			{
				throw new NotFoundException("udo", "udo");
			}
			// Update is reached only after a row was removed, because the other branch throws.
			Update(instance);
			return Ok();
		}

		#endregion
	}
}
