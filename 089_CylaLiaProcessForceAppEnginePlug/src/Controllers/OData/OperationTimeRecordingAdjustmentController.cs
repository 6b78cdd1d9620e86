/*
 * Exposes the child collections of a document as nested OData routes: its Lines, and under each
 * line its EmployeeTimeRecords and Reasons. Every action first loads the parent with
 * GetObjectInstance(DocEntry). Reads convert the whole document with Serializer.ToModel and filter
 * the resulting models in memory. Writes change the child beans directly through a child
 * serializer taken from ISerializerHandler, then save the whole parent with Update(instance). Rows
 * are matched by their U_LineNum, and employee records and reasons are tied to their line by a
 * U_BaseLine equal to that line's U_LineNum.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.API.Documents;

using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// The prefix heads every route below, so a line is addressed as
    /// OperationTimeRecordingAdjustment(DocEntry)/Lines(LinesLineNum).
    /// </summary>
    [ODataRoutePrefix("OperationTimeRecordingAdjustment")]
    public class OperationTimeRecordingAdjustmentController : ProcessForceODataController<OperationTimeRecordingAdjustment, CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustment, int>
    {
        /// <summary>
        /// Values handed to the base controller for this document type; KeyName matches the
        /// DocEntry route segment that every action below takes.
        /// </summary>
        protected override string TableName { get { return "@CT_PF_OATR"; } }
        protected override string KeyName { get { return "DocEntry"; } }
        protected override string ObjectType { get { return "OperationTimeRecordingAdjustment"; } }
        protected override eUDOVersion UDOVersion { get { return eUDOVersion.v1; } }

        /// <summary>
        /// EnableQuery applies the client's OData query options to the returned IQueryable and
        /// limits $expand nesting to 10 levels.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/Lines")]
        public IQueryable<OperationTimeRecordingAdjustmentLines> GetOperationTimeRecordingAdjustmentLines([FromODataUri] int DocEntry)
        {
            // A DocEntry that does not resolve is handled inside GetObjectInstance; nothing here
            // checks the result.
            var instance = GetObjectInstance(DocEntry);
            // The whole document is converted to a model just to return its Lines; a document with
            // no lines gives an empty result, not an error.
            return (Serializer.ToModel(instance)).Lines.AsQueryable();
        }


        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public SingleResult<OperationTimeRecordingAdjustmentLines> GetOperationTimeRecordingAdjustmentLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // LinesLineNum is compared with each line's U_LineNum value, not with its position in
            // the list; if two lines share a value, the first one wins.
            var model = ((Serializer.ToModel(instance)).Lines.AsQueryable()).FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (model == null)
                throw new NotFoundException("Lines", "Lines");

            // The match is wrapped in a one-item list so that SingleResult can still apply query
            // options such as $select or $expand to it.
            var queryable = new List<OperationTimeRecordingAdjustmentLines>()
            {
                model
            }.AsQueryable();

            return SingleResult.Create(queryable);
        }

        /// <summary>
        /// Appends a new line to the document; the body is the line model without any key.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/Lines")]
        public IHttpActionResult PostOperationTimeRecordingAdjustmentLines([FromODataUri] int DocEntry, OperationTimeRecordingAdjustmentLines model)
        {
            var instance = GetObjectInstance(DocEntry);
            // The child serializer is looked up by the line interface type; because of the 'as'
            // cast it is null if the registered serializer is of another type.
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingAdjustmentLines)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentLines, IOperationTimeRecordingAdjustmentLines>);
            // Add creates a row and SetCurrentLine moves to the last index, Count - 1, which is
            // that new row, so FillNew writes the model's fields through instance.Lines into it.
            instance.Lines.Add();
            instance.Lines.SetCurrentLine(instance.Lines.Count - 1);
            _serializer.FillNew(instance.Lines, model);
            // The new line exists only in memory until the whole parent is saved here.
            Update(instance);
            // ToModel reads instance.Lines, which still points at the newly added row, so the
            // response echoes the stored line.
            return Ok(_serializer.ToModel(instance.Lines));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult PutOperationTimeRecordingAdjustmentLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, OperationTimeRecordingAdjustmentLines model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingAdjustmentLines)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentLines, IOperationTimeRecordingAdjustmentLines>);
            // Unlike the GET actions, this lookup runs over the live child beans, because the
            // change must be made to the bean that Update saves.
            var Lines = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (Lines == null)
                throw new NotFoundException("Lines not found", "Lines not found");

            // PUT passes the full body model to the serializer's Update, so the line takes the
            // values the client sent.
            _serializer.Update(Lines, model);
            Update(instance);
            return Ok(_serializer.ToModel(Lines));
        }

        /// <summary>
        /// PATCH body is a DeepDelta that holds only the properties the client set.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult PatchOperationTimeRecordingAdjustmentLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, DeepDelta<OperationTimeRecordingAdjustmentLines> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingAdjustmentLines)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentLines, IOperationTimeRecordingAdjustmentLines>);
            var Lines = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (Lines == null)
                throw new NotFoundException("Lines", "Lines");

            // The delta is applied to a model built from the stored line, so properties the client
            // left out keep their stored values. For example, a body that sets one field changes
            // only that field before the whole model is written back.
            var old = _serializer.ToModel(Lines);
            model.Patch(old);
            _serializer.Update(Lines, old);
            // The parent is saved only after the bean has been updated; an exception in an earlier
            // step leaves nothing saved.
            Update(instance);
            return Ok(_serializer.ToModel(Lines));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult DeleteOperationTimeRecordingAdjustmentLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // Searches the Childs collection reached through the master bean for a row whose
            // U_LineNum matches and that IsRowFilled reports as filled, so blank rows are never
            // chosen.
            var toDelete = ((object)instance.Lines as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((IOperationTimeRecordingAdjustmentLines)childBean).U_LineNum == LinesLineNum && ((IAdvancedUDOChildBean)childBean).IsRowFilled());
            if (toDelete != null)
            {
                // The found child's CurrentPosition is used as the index that DelRowAtPos removes.
                var i = ((IAdvancedUDOChildBean)toDelete).CurrentPosition;
                instance.Lines.DelRowAtPos(i);
            }
            else
                throw new NotFoundException("udo", "udo");
            // The removal is written only by this Update; with no match, the NotFoundException
            // above skips it.
            Update(instance);
            return Ok();
        }
        /// <summary>
        /// Lists the employee time records of one line, taken from the line's model after
        /// converting the whole document.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords")]
        public IQueryable<OperationTimeRecordingAdjustmentEmployeesTimeRecordings> GetOperationTimeRecordingAdjustmentEmployeesTimeRecordings([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var listItem = ((Serializer.ToModel(instance)).Lines.AsQueryable()).FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            // A missing line gives NotFound, while a line with no records gives an empty list.
            if (listItem == null)
                throw new NotFoundException("Lines", "Lines");

            var model = listItem.EmployeeTimeRecords;
            return (model.AsQueryable());
        }


        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords({EmployeeTimeRecordsLineNum})")]
        public SingleResult<OperationTimeRecordingAdjustmentEmployeesTimeRecordings> GetOperationTimeRecordingAdjustmentEmployeesTimeRecordings([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, [FromODataUri] int EmployeeTimeRecordsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var listItem = ((Serializer.ToModel(instance)).Lines.AsQueryable()).FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (listItem == null)
                throw new NotFoundException("Lines", "Lines");

            // EmployeeTimeRecordsLineNum is matched against U_LineNum only within the chosen
            // line's records.
            var record = listItem.EmployeeTimeRecords.AsQueryable().FirstOrDefault(item => EmployeeTimeRecordsLineNum == item.U_LineNum);
            if (record == null)
                throw new NotFoundException("EmployeeTimeRecords", "EmployeeTimeRecords");

            // A single record is wrapped in a list so SingleResult can apply query options to it.
            return SingleResult.Create(new List<OperationTimeRecordingAdjustmentEmployeesTimeRecordings>() { record }.AsQueryable());
        }

        /// <summary>
        /// Adds an employee time record under an existing line; the line must exist, or NotFound is
        /// raised before anything is added.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords")]
        public IHttpActionResult PostOperationTimeRecordingAdjustmentEmployeesTimeRecordings([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, OperationTimeRecordingAdjustmentEmployeesTimeRecordings model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingAdjustmentEmployeesTimeRecordings)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentEmployeesTimeRecordings, IOperationTimeRecordingAdjustmentEmployeesTimeRecordings>);
            var Lines = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (Lines == null)
                throw new NotFoundException("Lines", "Lines");

            // EmployeeTimeRecords is one collection on the document, not a collection nested in
            // the line; the new row is made current the same way as for lines.
            instance.EmployeeTimeRecords.Add();
            instance.EmployeeTimeRecords.SetCurrentLine(instance.EmployeeTimeRecords.Count - 1);
            // U_BaseLine is set before FillNew and links the record to its line. For example, a
            // POST to Lines(3)/EmployeeTimeRecords stores U_BaseLine 3, which is what the PUT,
            // PATCH and DELETE actions for Lines(3) later match on.
            instance.EmployeeTimeRecords.U_BaseLine = Lines.U_LineNum;
            _serializer.FillNew(instance.EmployeeTimeRecords, model);
            Update(instance);
            // The response is read from the collection's current row, the one just added and
            // filled.
            return Ok(_serializer.ToModel(instance.EmployeeTimeRecords));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords({EmployeeTimeRecordsLineNum})")]
        public IHttpActionResult PutOperationTimeRecordingAdjustmentEmployeesTimeRecordings([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, [FromODataUri] int EmployeeTimeRecordsLineNum, OperationTimeRecordingAdjustmentEmployeesTimeRecordings model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingAdjustmentEmployeesTimeRecordings)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentEmployeesTimeRecordings, IOperationTimeRecordingAdjustmentEmployeesTimeRecordings>);
            var Lines = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (Lines == null)
                throw new NotFoundException("Lines not found", "Lines not found");

            var EmployeeTimeRecords = instance.EmployeeTimeRecords.FirstOrDefault(item => EmployeeTimeRecordsLineNum == item.U_LineNum && Lines.U_LineNum == item.U_BaseLine);
            if (EmployeeTimeRecords == null)
                throw new NotFoundException("EmployeeTimeRecords not found", "EmployeeTimeRecords not found");

            // PUT passes the full body to the serializer, as for lines; U_BaseLine is not set
            // here, only the model's values are applied.
            _serializer.Update(EmployeeTimeRecords, model);
            Update(instance);
            return Ok(_serializer.ToModel(EmployeeTimeRecords));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords({EmployeeTimeRecordsLineNum})")]
        public IHttpActionResult PatchOperationTimeRecordingAdjustmentEmployeesTimeRecordings([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, [FromODataUri] int EmployeeTimeRecordsLineNum, DeepDelta<OperationTimeRecordingAdjustmentEmployeesTimeRecordings> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingAdjustmentEmployeesTimeRecordings)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentEmployeesTimeRecordings, IOperationTimeRecordingAdjustmentEmployeesTimeRecordings>);
            var Lines = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (Lines == null)
                throw new NotFoundException("Lines", "Lines");

            var EmployeeTimeRecords = instance.EmployeeTimeRecords.FirstOrDefault(item => EmployeeTimeRecordsLineNum == item.U_LineNum && Lines.U_LineNum == item.U_BaseLine);
            if (EmployeeTimeRecords == null)
                throw new NotFoundException("EmployeeTimeRecords", "EmployeeTimeRecords");

            // Same read, patch and write-back order as the line PATCH: stored values become a
            // model, the delta changes only the fields the client set, and the whole model is
            // written back.
            var old = _serializer.ToModel(EmployeeTimeRecords);
            model.Patch(old);
            _serializer.Update(EmployeeTimeRecords, old);
            // The parent is saved only after the record has been patched.
            Update(instance);
            return Ok(_serializer.ToModel(EmployeeTimeRecords));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/EmployeeTimeRecords({EmployeeTimeRecordsLineNum})")]
        public IHttpActionResult DeleteOperationTimeRecordingAdjustmentEmployeesTimeRecordings([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, [FromODataUri] int EmployeeTimeRecordsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var Lines = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (Lines == null)
                throw new NotFoundException("Lines", "Lines");

            // Filters the Childs collection on three conditions: U_BaseLine equal to the line's
            // U_LineNum, U_LineNum equal to the requested record number, and a filled row.
            var toDelete = ((object)instance.EmployeeTimeRecords as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((IOperationTimeRecordingAdjustmentEmployeesTimeRecordings)childBean).U_BaseLine == Lines.U_LineNum && ((IOperationTimeRecordingAdjustmentEmployeesTimeRecordings)childBean).U_LineNum == EmployeeTimeRecordsLineNum && ((IAdvancedUDOChildBean)childBean).IsRowFilled());
            if (toDelete != null)
            {
                // The matched child's CurrentPosition is the index given to DelRowAtPos on the
                // EmployeeTimeRecords collection.
                var i = ((IAdvancedUDOChildBean)toDelete).CurrentPosition;
                instance.EmployeeTimeRecords.DelRowAtPos(i);
            }
            else
                throw new NotFoundException("Lines", "Lines");
            // The deletion is saved only when a row was found and removed.
            Update(instance);
            return Ok();
        }
        /// <summary>
        /// Reasons follow the same pattern as employee time records: a flat collection on the
        /// document, tied to a line by U_BaseLine.
        /// </summary>
        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons")]
        public IQueryable<OperationTimeRecordingAdjustmentReasons> GetOperationTimeRecordingAdjustmentReasons([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var listItem = ((Serializer.ToModel(instance)).Lines.AsQueryable()).FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (listItem == null)
                throw new NotFoundException("Lines", "Lines");

            // An existing line with no reasons returns an empty list.
            var model = listItem.Reasons;
            return (model.AsQueryable());
        }


        [EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons({ReasonsLineNum})")]
        public SingleResult<OperationTimeRecordingAdjustmentReasons> GetOperationTimeRecordingAdjustmentReasons([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, [FromODataUri] int ReasonsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var listItem = ((Serializer.ToModel(instance)).Lines.AsQueryable()).FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (listItem == null)
                throw new NotFoundException("Lines", "Lines");

            // ReasonsLineNum is compared with U_LineNum only among the reasons of the chosen line.
            var reason = listItem.Reasons.AsQueryable().FirstOrDefault(item => ReasonsLineNum == item.U_LineNum);
            if (reason == null)
                throw new NotFoundException("Reasons", "Reasons");

            return SingleResult.Create(new List<OperationTimeRecordingAdjustmentReasons>() { reason }.AsQueryable());
        }

        /// <summary>
        /// The line is looked up before the new row is added, so a missing line adds no row.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons")]
        public IHttpActionResult PostOperationTimeRecordingAdjustmentReasons([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, OperationTimeRecordingAdjustmentReasons model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingAdjustmentReasons)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentReasons, IOperationTimeRecordingAdjustmentReasons>);
            var Lines = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (Lines == null)
                throw new NotFoundException("Lines", "Lines");

            // Add and SetCurrentLine to Count - 1 make the new reason the current row before its
            // fields are written.
            instance.Reasons.Add();
            instance.Reasons.SetCurrentLine(instance.Reasons.Count - 1);
            // Setting U_BaseLine to the line's U_LineNum before FillNew is what links this reason
            // to Lines(LinesLineNum) in later lookups.
            instance.Reasons.U_BaseLine = Lines.U_LineNum;
            _serializer.FillNew(instance.Reasons, model);
            Update(instance);
            // The response is built from the current row, the one just added.
            return Ok(_serializer.ToModel(instance.Reasons));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons({ReasonsLineNum})")]
        public IHttpActionResult PutOperationTimeRecordingAdjustmentReasons([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, [FromODataUri] int ReasonsLineNum, OperationTimeRecordingAdjustmentReasons model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingAdjustmentReasons)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentReasons, IOperationTimeRecordingAdjustmentReasons>);
            var Lines = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (Lines == null)
                throw new NotFoundException("Lines not found", "Lines not found");

            // The match needs both the reason number and U_BaseLine, so equal reason numbers under
            // different lines do not collide.
            var Reasons = instance.Reasons.FirstOrDefault(item => ReasonsLineNum == item.U_LineNum && Lines.U_LineNum == item.U_BaseLine);
            if (Reasons == null)
                throw new NotFoundException("Reasons not found", "Reasons not found");

            // The full body replaces the reason's values through the serializer before the parent
            // is saved.
            _serializer.Update(Reasons, model);
            Update(instance);
            return Ok(_serializer.ToModel(Reasons));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons({ReasonsLineNum})")]
        public IHttpActionResult PatchOperationTimeRecordingAdjustmentReasons([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, [FromODataUri] int ReasonsLineNum, DeepDelta<OperationTimeRecordingAdjustmentReasons> model)
        {
            var instance = GetObjectInstance(DocEntry);
            var _serializer = (GetService<ISerializerHandler>().Get(typeof(IOperationTimeRecordingAdjustmentReasons)) as ProcessForceUdoChildBeanSerializer<OperationTimeRecordingAdjustmentReasons, IOperationTimeRecordingAdjustmentReasons>);
            var Lines = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (Lines == null)
                throw new NotFoundException("Lines", "Lines");

            var Reasons = instance.Reasons.FirstOrDefault(item => ReasonsLineNum == item.U_LineNum && Lines.U_LineNum == item.U_BaseLine);
            if (Reasons == null)
                throw new NotFoundException("Reasons", "Reasons");

            // The stored reason is turned into a model, patched with only the fields the client
            // set, and written back whole.
            var old = _serializer.ToModel(Reasons);
            model.Patch(old);
            _serializer.Update(Reasons, old);
            // Nothing is saved before this call; a missing line or reason stops the action earlier
            // with NotFound.
            Update(instance);
            return Ok(_serializer.ToModel(Reasons));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})/Reasons({ReasonsLineNum})")]
        public IHttpActionResult DeleteOperationTimeRecordingAdjustmentReasons([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, [FromODataUri] int ReasonsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var Lines = instance.Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (Lines == null)
                throw new NotFoundException("Lines", "Lines");

            // Picks the filled child whose U_BaseLine and U_LineNum both match, using the same
            // three-part filter as the employee record delete.
            var toDelete = ((object)instance.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((IOperationTimeRecordingAdjustmentReasons)childBean).U_BaseLine == Lines.U_LineNum && ((IOperationTimeRecordingAdjustmentReasons)childBean).U_LineNum == ReasonsLineNum && ((IAdvancedUDOChildBean)childBean).IsRowFilled());
            if (toDelete != null)
            {
                var i = ((IAdvancedUDOChildBean)toDelete).CurrentPosition;
                // The row is removed at the child's CurrentPosition in the Reasons collection.
                instance.Reasons.DelRowAtPos(i);
            }
            else
                throw new NotFoundException("Lines", "Lines");
            // The removal is written only after a matching row was found and deleted.
            Update(instance);
            return Ok();
        }
    }
}
