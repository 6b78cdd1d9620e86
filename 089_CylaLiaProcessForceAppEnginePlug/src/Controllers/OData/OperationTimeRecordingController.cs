/*
 * Serves OData routes for the child rows of an operation time recording document: its Lines, and
 * the EmployeeTimeRecords and Reasons rows that belong to a single line. Every action loads the
 * document with GetObjectInstance(DocEntry) and finds rows by their U_LineNum value, not by
 * position. Reads convert the whole document to a model graph with Serializer.ToModel and pick
 * rows out of it. Writes change the live business object through a child serializer looked up by
 * interface type, then call Update(Object) to save the whole document. EmployeeTimeRecords and
 * Reasons are flat collections on the document, tied to a line only by U_BaseLine matching that
 * line's U_LineNum.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix(@"OperationTimeRecording")]
    public class OperationTimeRecordingController : ProcessForceODataController<OperationTimeRecording, IOperationTimeRecording, Int32>
    {
        /// <summary>
        /// These overrides give the base controller the table, key field and object type it uses
        /// for this document.
        /// </summary>
        protected override String TableName => "@CT_PF_OOTR";
        protected override String KeyName => "DocEntry";
        protected override String ObjectType => "OperationTimeRecording";
        /// <summary>
        /// default yields the enum's zero value.
        /// </summary>
        protected override eUDOVersion UDOVersion => default(eUDOVersion);


		#region "Lines"
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({DocEntry})/Lines")]
		public IQueryable<OperationTimeRecordingLines> GetOperationTimeRecordingLines([FromODataUri] Int32 DocEntry)
		{
			// The whole document is converted to its model, and Lines is returned as a queryable
			// so EnableQuery can apply query options in memory, with expansion limited to depth
			// 10.
			var Object = GetObjectInstance(DocEntry);
			return Serializer.ToModel(Object).Lines.AsQueryable();
		}


		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
		public SingleResult<OperationTimeRecordingLines> GetOperationTimeRecordingLines([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum)
		{
			
			var Object = GetObjectInstance(DocEntry);
            // A line is found by its U_LineNum field, not by its index, so Lines(5) means the row
            // whose U_LineNum is 5. If several rows share that number, the first one wins.
            OperationTimeRecordingLines line = Serializer.ToModel(Object).Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
			if (line == null)
			{
				throw new NotFoundException("Lines","Lines");
			}

			// A one-element list is wrapped in SingleResult so EnableQuery can still apply $select
			// and $expand to the single line.
			return SingleResult.Create(new List<OperationTimeRecordingLines>() {line}.AsQueryable());
		}


		[HttpPost]
		[ODataRoute("({DocEntry})/Lines")]
		public IHttpActionResult PostOperationTimeRecordingLines([FromODataUri] Int32 DocEntry, OperationTimeRecordingLines model)
		{
			var Object = GetObjectInstance(DocEntry);
			// The child serializer is fetched by the row interface type, so line fields map the
			// same way as when the whole document is serialized.
			var linesSerializer = GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingLines)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingLines, IOperationTimeRecordingLines>;
			// Add appends an empty row, and SetCurrentLine(Count - 1) moves the cursor onto it.
			// FillNew writes into whichever row is current, so without this step the request's
			// fields would land on another row.
			Object.Lines.Add();
			Object.Lines.SetCurrentLine(Object.Lines.Count - 1);
			linesSerializer.FillNew(Object.Lines, model);
			// The new row lives only in the in-memory document until Update saves it.
			Update(Object);
			// The cursor still points at the appended row, so the response shows the line as it
			// stands after the save.
			return Ok(linesSerializer.ToModel(Object.Lines));
		}


		[HttpPut]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
		public IHttpActionResult PutOperationTimeRecordingLines([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum, OperationTimeRecordingLines model)
		{
			var Object = GetObjectInstance(DocEntry);
			var linesSerializer = GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingLines)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingLines, IOperationTimeRecordingLines>;
			// This lookup runs on the live business object, not on a model copy, so the
			// serializer's changes reach the row that Update saves.
			IOperationTimeRecordingLines Lines = Object.Lines.FirstOrDefault(item=>LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines not found", "Lines not found");
			}
			// PUT maps the whole incoming model onto the row, replacing its fields with the
			// request's values.
			linesSerializer.Update(Lines, model);
			Update(Object);
			return Ok(linesSerializer.ToModel(Lines));
		}

		[HttpPatch]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
		public IHttpActionResult PatchOperationTimeRecordingLines([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum, DeepDelta<OperationTimeRecordingLines> model)
		{
			var Object = GetObjectInstance(DocEntry);
			var linesSerializer = GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingLines)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingLines, IOperationTimeRecordingLines>;

			IOperationTimeRecordingLines Lines = Object.Lines.FirstOrDefault(item=> LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines", "Lines");
			}
			// PATCH first converts the row's current state to a model. The DeepDelta then
			// overwrites only the properties the client sent, and the merged model is written
			// back, so fields left out keep their stored values.
			var PatchObject = linesSerializer.ToModel(Lines);

			model.Patch(PatchObject);
			linesSerializer.Update(Lines, PatchObject);
			Update(Object);

			return Ok(linesSerializer.ToModel(Lines));
		}

		[HttpDelete]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult DeleteOperationTimeRecordingLines([FromODataUri] Int32 DocEntry , [FromODataUri] Int32 LinesLineNum)
        {
            var Object = GetObjectInstance(DocEntry);

            // The row to delete is searched among the Childs of the master bean reached through
            // the Lines collection. IsRowFilled skips empty rows, so only a filled row with a
            // matching U_LineNum is removed.
            IUDOChildBean udo1 = ((IAdvancedUDOChildBean)Object.Lines).IMasterBean.Childs.FirstOrDefault(childBean => ((IOperationTimeRecordingLines)childBean).U_LineNum == LinesLineNum && ((IAdvancedUDOChildBean)childBean).IsRowFilled()) as IUDOChildBean;
			if (udo1 != null)
			{
				// DelRowAtPos needs a position, which is read from the matched child bean's
				// CurrentPosition.
				var pos1 = ((IAdvancedUDOChildBean)udo1).CurrentPosition;
				Object.Lines.DelRowAtPos(pos1);
			}
			else
			{
				throw new NotFoundException("udo", "udo");
			}

			// The row is removed only in memory until Update saves the document. If no row
			// matched, the method throws before reaching this point and nothing is saved.
			Update(Object);
			return Ok();
		}

		#endregion
		
		#region "EmployeeTimeRecords"
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords")]
		public IQueryable<OperationTimeRecordingEmployeeTimeRecords> GetOperationTimeRecordingEmployeeTimeRecords([FromODataUri] Int32 DocEntry , [FromODataUri] Int32 LinesLineNum)
		{
			var Object = GetObjectInstance(DocEntry);
			// The parent line is found in the model graph, where each line carries its own
			// EmployeeTimeRecords. This means the returned records are only those of that line.
			OperationTimeRecordingLines Lines = Serializer.ToModel(Object).Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines", "Lines");
			}
			return Lines.EmployeeTimeRecords.AsQueryable();
		}


		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords({EmployeeTimeRecordsLineNum})")]
		public SingleResult<OperationTimeRecordingEmployeeTimeRecords> GetOperationTimeRecordingEmployeeTimeRecords([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum, [FromODataUri] Int32 EmployeeTimeRecordsLineNum)
		{
			
			var Object = GetObjectInstance(DocEntry);
             OperationTimeRecordingLines Lines = Serializer.ToModel(Object).Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines","Lines");
			}

			// The record number is matched only among the chosen line's records. Records with the
			// same U_LineNum under other lines are never considered.
			OperationTimeRecordingEmployeeTimeRecords record = Lines.EmployeeTimeRecords.FirstOrDefault(item => EmployeeTimeRecordsLineNum == item.U_LineNum);
			if (record == null)
			{
				throw new NotFoundException("EmployeeTimeRecords","EmployeeTimeRecords");
			}

			return SingleResult.Create(new List<OperationTimeRecordingEmployeeTimeRecords>() {record}.AsQueryable());
		}


		[HttpPost]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords")]
		public IHttpActionResult PostOperationTimeRecordingEmployeeTimeRecords([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum, OperationTimeRecordingEmployeeTimeRecords model)
		{
			var Object = GetObjectInstance(DocEntry);
			var linesSerializer = GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingEmployeeTimeRecords)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingEmployeeTimeRecords, IOperationTimeRecordingEmployeeTimeRecords>;
			// A parent line must exist before a record can be added, so an unknown LinesLineNum
			// fails with NotFoundException and nothing is changed.
			IOperationTimeRecordingLines Lines = Object.Lines.FirstOrDefault(item=>LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines", "Lines");
			}
			// The same append-and-select steps as for Lines put the cursor on the new record
			// before its fields are set.
			Object.EmployeeTimeRecords.Add();
			Object.EmployeeTimeRecords.SetCurrentLine(Object.EmployeeTimeRecords.Count - 1);
			// The link to the parent is set before FillNew runs. For example, posting under
			// Lines(3) gives the new record U_BaseLine 3.
			Object.EmployeeTimeRecords.U_BaseLine = Lines.U_LineNum;
			linesSerializer.FillNew(Object.EmployeeTimeRecords, model);
			Update(Object);
			return Ok(linesSerializer.ToModel(Object.EmployeeTimeRecords));
		}


		[HttpPut]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords({EmployeeTimeRecordsLineNum})")]
		public IHttpActionResult PutOperationTimeRecordingEmployeeTimeRecords([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum, [FromODataUri] Int32 EmployeeTimeRecordsLineNum, OperationTimeRecordingEmployeeTimeRecords model)
		{
			var Object = GetObjectInstance(DocEntry);
			var linesSerializer = GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingEmployeeTimeRecords)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingEmployeeTimeRecords, IOperationTimeRecordingEmployeeTimeRecords>;
			IOperationTimeRecordingLines Lines = Object.Lines.FirstOrDefault(item=>LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines not found", "Lines not found");
			}
			// The record must match both its own U_LineNum and the parent's number in U_BaseLine.
			// For example, with records (BaseLine 1, LineNum 2) and (BaseLine 3, LineNum 2), a
			// request for Lines(3)/EmployeeTimeRecords(2) selects only the second.
			IOperationTimeRecordingEmployeeTimeRecords EmployeeTimeRecords = Object.EmployeeTimeRecords.FirstOrDefault(item=>EmployeeTimeRecordsLineNum == item.U_LineNum && Lines.U_LineNum == item.U_BaseLine);
			if (EmployeeTimeRecords == null)
			{
				throw new NotFoundException("EmployeeTimeRecords not found", "EmployeeTimeRecords not found");
			}
			// The record is updated in place on the business object. Update(Object) then saves the
			// whole document, including this change.
			linesSerializer.Update(EmployeeTimeRecords, model);
			Update(Object);
			return Ok(linesSerializer.ToModel(EmployeeTimeRecords));
		}

		[HttpPatch]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords({EmployeeTimeRecordsLineNum})")]
		public IHttpActionResult PatchOperationTimeRecordingEmployeeTimeRecords([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum, [FromODataUri] Int32 EmployeeTimeRecordsLineNum, DeepDelta<OperationTimeRecordingEmployeeTimeRecords> model)
		{
			var Object = GetObjectInstance(DocEntry);
			var linesSerializer = GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingEmployeeTimeRecords)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingEmployeeTimeRecords, IOperationTimeRecordingEmployeeTimeRecords>;

			IOperationTimeRecordingLines Lines = Object.Lines.FirstOrDefault(item=> LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines", "Lines");
			}
			IOperationTimeRecordingEmployeeTimeRecords EmployeeTimeRecords = Object.EmployeeTimeRecords.FirstOrDefault(item=> EmployeeTimeRecordsLineNum == item.U_LineNum && Lines.U_LineNum == item.U_BaseLine);
			if (EmployeeTimeRecords == null)
			{
				throw new NotFoundException("EmployeeTimeRecords", "EmployeeTimeRecords");
			}
			// This follows the same read, patch and write-back steps as the line PATCH, so only
			// the properties present in the delta change.
			var PatchObject = linesSerializer.ToModel(EmployeeTimeRecords);

			model.Patch(PatchObject);
			linesSerializer.Update(EmployeeTimeRecords, PatchObject);
			Update(Object);

			return Ok(linesSerializer.ToModel(EmployeeTimeRecords));
		}

		[HttpDelete]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords({EmployeeTimeRecordsLineNum})")]
        public IHttpActionResult DeleteOperationTimeRecordingEmployeeTimeRecords([FromODataUri] Int32 DocEntry , [FromODataUri] Int32 LinesLineNum , [FromODataUri] Int32 EmployeeTimeRecordsLineNum)
        {
            var Object = GetObjectInstance(DocEntry);
			IOperationTimeRecordingLines Lines = Object.Lines.FirstOrDefault(item=> LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines", "Lines");
			}
            // All three conditions must hold: the parent link, the record number, and a filled
            // row. A record with the right number under a different line is never deleted.
            IUDOChildBean udo1 = ((IAdvancedUDOChildBean)Object.EmployeeTimeRecords).IMasterBean.Childs.FirstOrDefault(childBean => ((IOperationTimeRecordingEmployeeTimeRecords)childBean).U_BaseLine == Lines.U_LineNum && ((IOperationTimeRecordingEmployeeTimeRecords)childBean).U_LineNum == EmployeeTimeRecordsLineNum && ((IAdvancedUDOChildBean)childBean).IsRowFilled()) as IUDOChildBean;
			if (udo1 != null)
			{
				// The matched bean's CurrentPosition is passed to DelRowAtPos on the
				// EmployeeTimeRecords collection.
				var pos1 = ((IAdvancedUDOChildBean)udo1).CurrentPosition;
				Object.EmployeeTimeRecords.DelRowAtPos(pos1);
			}
			else
			{
				throw new NotFoundException("Lines", "Lines");
			}

			// Like the line delete, the removal exists only in memory until this Update call saves
			// it.
			Update(Object);
			return Ok();
		}

		#endregion
		
		#region "Reasons"
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons")]
		public IQueryable<OperationTimeRecordingReasons> GetOperationTimeRecordingReasons([FromODataUri] Int32 DocEntry , [FromODataUri] Int32 LinesLineNum)
		{
			var Object = GetObjectInstance(DocEntry);
			// Reasons are read from the line's model, so only the reasons whose parent is the
			// chosen line are exposed to query options.
			OperationTimeRecordingLines Lines = Serializer.ToModel(Object).Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines", "Lines");
			}
			return Lines.Reasons.AsQueryable();
		}


		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons({ReasonsLineNum})")]
		public SingleResult<OperationTimeRecordingReasons> GetOperationTimeRecordingReasons([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum, [FromODataUri] Int32 ReasonsLineNum)
		{
			
			var Object = GetObjectInstance(DocEntry);
             OperationTimeRecordingLines Lines = Serializer.ToModel(Object).Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines","Lines");
			}

			// The reason is matched by U_LineNum within the chosen line's reasons only.
			OperationTimeRecordingReasons reason = Lines.Reasons.FirstOrDefault(item => ReasonsLineNum == item.U_LineNum);
			if (reason == null)
			{
				throw new NotFoundException("Reasons","Reasons");
			}

			return SingleResult.Create(new List<OperationTimeRecordingReasons>() {reason}.AsQueryable());
		}


		[HttpPost]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons")]
		public IHttpActionResult PostOperationTimeRecordingReasons([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum, OperationTimeRecordingReasons model)
		{
			var Object = GetObjectInstance(DocEntry);
			var linesSerializer = GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingReasons)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingReasons, IOperationTimeRecordingReasons>;
			// An unknown parent line stops the insert before any row is appended.
			IOperationTimeRecordingLines Lines = Object.Lines.FirstOrDefault(item=>LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines", "Lines");
			}
			// A new reason row is appended, selected as the current row, and tied to its line
			// through U_BaseLine before FillNew fills in the request's fields.
			Object.Reasons.Add();
			Object.Reasons.SetCurrentLine(Object.Reasons.Count - 1);
			Object.Reasons.U_BaseLine = Lines.U_LineNum;
			linesSerializer.FillNew(Object.Reasons, model);
			Update(Object);
			return Ok(linesSerializer.ToModel(Object.Reasons));
		}


		[HttpPut]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons({ReasonsLineNum})")]
		public IHttpActionResult PutOperationTimeRecordingReasons([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum, [FromODataUri] Int32 ReasonsLineNum, OperationTimeRecordingReasons model)
		{
			var Object = GetObjectInstance(DocEntry);
			var linesSerializer = GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingReasons)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingReasons, IOperationTimeRecordingReasons>;
			IOperationTimeRecordingLines Lines = Object.Lines.FirstOrDefault(item=>LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines not found", "Lines not found");
			}
			// The reason must match both its U_LineNum and its parent's number in U_BaseLine, the
			// same two-key rule used for employee time records.
			IOperationTimeRecordingReasons Reasons = Object.Reasons.FirstOrDefault(item=>ReasonsLineNum == item.U_LineNum && Lines.U_LineNum == item.U_BaseLine);
			if (Reasons == null)
			{
				throw new NotFoundException("Reasons not found", "Reasons not found");
			}
			// PUT replaces the reason's fields with the full incoming model.
			linesSerializer.Update(Reasons, model);
			Update(Object);
			return Ok(linesSerializer.ToModel(Reasons));
		}

		[HttpPatch]
		[ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons({ReasonsLineNum})")]
		public IHttpActionResult PatchOperationTimeRecordingReasons([FromODataUri] Int32 DocEntry, [FromODataUri] Int32 LinesLineNum, [FromODataUri] Int32 ReasonsLineNum, DeepDelta<OperationTimeRecordingReasons> model)
		{
			var Object = GetObjectInstance(DocEntry);
			var linesSerializer = GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingReasons)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingReasons, IOperationTimeRecordingReasons>;

			IOperationTimeRecordingLines Lines = Object.Lines.FirstOrDefault(item=> LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines", "Lines");
			}
			IOperationTimeRecordingReasons Reasons = Object.Reasons.FirstOrDefault(item=> ReasonsLineNum == item.U_LineNum && Lines.U_LineNum == item.U_BaseLine);
			if (Reasons == null)
			{
				throw new NotFoundException("Reasons", "Reasons");
			}
			// The current state is converted to a model, the DeepDelta is applied, and the result
			// is written back, so properties missing from the request stay unchanged.
			var PatchObject = linesSerializer.ToModel(Reasons);

			model.Patch(PatchObject);
			linesSerializer.Update(Reasons, PatchObject);
			Update(Object);

			return Ok(linesSerializer.ToModel(Reasons));
		}

		[HttpDelete]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons({ReasonsLineNum})")]
        public IHttpActionResult DeleteOperationTimeRecordingReasons([FromODataUri] Int32 DocEntry , [FromODataUri] Int32 LinesLineNum , [FromODataUri] Int32 ReasonsLineNum)
        {
            var Object = GetObjectInstance(DocEntry);
			IOperationTimeRecordingLines Lines = Object.Lines.FirstOrDefault(item=> LinesLineNum == item.U_LineNum);
			if (Lines == null)
			{
				throw new NotFoundException("Lines", "Lines");
			}
            // The parent link, the reason number and IsRowFilled must all match. A reason with the
            // same number under another line is left alone.
            IUDOChildBean udo1 = ((IAdvancedUDOChildBean)Object.Reasons).IMasterBean.Childs.FirstOrDefault(childBean => ((IOperationTimeRecordingReasons)childBean).U_BaseLine == Lines.U_LineNum && ((IOperationTimeRecordingReasons)childBean).U_LineNum == ReasonsLineNum && ((IAdvancedUDOChildBean)childBean).IsRowFilled()) as IUDOChildBean;
			if (udo1 != null)
			{
				// The matched bean's position is passed to DelRowAtPos on the Reasons collection.
				var pos1 = ((IAdvancedUDOChildBean)udo1).CurrentPosition;
				Object.Reasons.DelRowAtPos(pos1);
			}
			else
			{
				throw new NotFoundException("Lines", "Lines");
			}

			// Update saves the document without the removed reason.
			Update(Object);
			return Ok();
		}
		#endregion
    }
}
