/*
 * Serves OData endpoints for the Defects, Reasons and Attachments line collections of a document
 * keyed by DocEntry, covering listing, single-line reads, add, full replace, partial patch and
 * delete. Every action first loads the parent with GetObjectInstance and works on one of its child
 * collections. Write actions then hand the whole parent to the inherited Update, so a single line
 * change is sent back as part of its parent. Lines are addressed by their U_LineNum value, never
 * by row position. Write actions fetch the line serializer per request from ISerializerHandler,
 * keyed by the child interface type.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.NcmrTransaction;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Every ODataRoute below is relative to this prefix, so a line route reads as
    /// NcmrTransaction(5)/Defects(2) for DocEntry 5 and line number 2.
    /// </summary>
    [ODataRoutePrefix("NcmrTransaction")]
    
    public class NcmrTransactionController : ProcessForceODataController<NcmrTransaction, INcmrTransaction, int>
    {
        /// <summary>
        /// These overrides give the inherited base controller the table, key column, object type
        /// name and UDO version it works with; GetObjectInstance and Update come from that base.
        /// </summary>
        protected override string TableName { get { return "@CT_PF_ONTR"; } }
        protected override string KeyName { get { return "DocEntry"; } }
        protected override string ObjectType { get { return "NcmrTransaction"; } }
        protected override eUDOVersion UDOVersion { get { return eUDOVersion.API_UDO; } }
    
        /// <summary>
        /// Converts the whole parent to its model and returns only its Defects list; EnableQuery
        /// then applies the client's query options to that in-memory list, and MaxExpansionDepth
        /// caps nested $expand at ten levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Defects")] 
        public IQueryable<NcmrTransactionDefects> GetNcmrTransactionDefects([FromODataUri] int DocEntry)
        {
            INcmrTransaction o = GetObjectInstance(DocEntry);
            return (Serializer.ToModel(o).Defects).AsQueryable();
        }

        /// <summary>
        /// Reads one defect line by line number; a request for an absent number ends in
        /// NotFoundException rather than an empty result.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Defects({DefectsLineNum})")]
        public SingleResult<NcmrTransactionDefects> GetNcmrTransactionDefects([FromODataUri] int DocEntry, [FromODataUri]int DefectsLineNum)
        {
            INcmrTransaction newObject = GetObjectInstance(DocEntry);

            // The match is on U_LineNum, not on list index, so DefectsLineNum 3 finds the line
            // whose U_LineNum is 3 even if it sits first in the list.
            NcmrTransactionDefects item = Serializer.ToModel(newObject).Defects.FirstOrDefault(UDOChild=> DefectsLineNum == UDOChild.U_LineNum);
            if(item == null)
            {
                  throw new NotFoundException("Defects", "Defects");
            }
            // Wrapping the single item in a one-element queryable lets SingleResult still honour
            // $select and $expand on it.
            return SingleResult.Create(new System.Collections.Generic.List<NcmrTransactionDefects>() { item }.AsQueryable());
        }

        /// <summary>
        /// Appends a new defect line to the parent and returns the line as it reads back after the
        /// parent is updated.
        /// </summary>
        [HttpPost]
        [ODataRoute("({DocEntry})/Defects")]
        public IHttpActionResult PostNcmrTransactionDefects([FromODataUri] int DocEntry, NcmrTransactionDefects model)
        {
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            // The handler returns the serializer registered for the line interface, and the cast
            // narrows it to the typed child serializer that has FillNew, Update and ToModel.
            ProcessForceUdoChildBeanSerializer<NcmrTransactionDefects, INcmrTransactionDefects> childSerializer = (GetService<ISerializerHandler>().Get(typeof(INcmrTransactionDefects))) as ProcessForceUdoChildBeanSerializer<NcmrTransactionDefects, INcmrTransactionDefects>;

            // Add creates a row and SetCurrentLine moves the collection cursor onto the last row,
            // so FillNew writes into the new row; with two existing lines, Add raises Count to 3
            // and the cursor is set to index 2.
            ncmrTransaction.Defects.Add();
            ncmrTransaction.Defects.SetCurrentLine(ncmrTransaction.Defects.Count - 1);
            childSerializer.FillNew(ncmrTransaction.Defects, model);
            // The new row only leaves memory through the parent, so Update must run before the
            // line is read back.
            Update(ncmrTransaction);
            // The collection cursor still points at the added row, so converting the collection
            // yields that new line's model.
            return Ok(childSerializer.ToModel(ncmrTransaction.Defects));
        }


        /// <summary>
        /// Replaces the fields of an existing defect line with the values in the body, using the
        /// serializer's full Update rather than a merge.
        /// </summary>
        [HttpPut]
        [ODataRoute("({DocEntry})/Defects({DefectsLineNum})")]
        public IHttpActionResult PutNcmrTransactionDefects([FromODataUri] int DocEntry, [FromODataUri] int DefectsLineNum, NcmrTransactionDefects model)
        {
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            ProcessForceUdoChildBeanSerializer<NcmrTransactionDefects, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionDefects> childSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.QualityControl.NcmrTransaction.INcmrTransactionDefects))) as ProcessForceUdoChildBeanSerializer<NcmrTransactionDefects, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionDefects>;
            // Walks the Defects collection for the first line whose U_LineNum matches; an
            // unmatched number throws before anything is changed.
            var objectFromChild = ncmrTransaction.Defects.FirstOrDefault(item => DefectsLineNum == item.U_LineNum);
            if (objectFromChild == null)
            {
                throw new NotFoundException("Defects not found", "Defects not found");
            }
            childSerializer.Update(objectFromChild, model);
            Update(ncmrTransaction);
            // Reads the line back after the parent Update so the response reflects the stored
            // values.
            return Ok(childSerializer.ToModel(objectFromChild));
        }

        /// <summary>
        /// Applies only the properties the client sent to one defect line, leaving every other
        /// field as it was.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({DocEntry})/Defects({DefectsLineNum})")]
        public IHttpActionResult PatchNcmrTransactionDefects([FromODataUri] int DocEntry, [FromODataUri] int DefectsLineNum, DeepDelta<NcmrTransactionDefects> model)
        {
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            ProcessForceUdoChildBeanSerializer<NcmrTransactionDefects, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionDefects> childSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.QualityControl.NcmrTransaction.INcmrTransactionDefects))) as ProcessForceUdoChildBeanSerializer<NcmrTransactionDefects, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionDefects>;
            var objectFromChild = ncmrTransaction.Defects.FirstOrDefault(item => DefectsLineNum == item.U_LineNum);
            if (objectFromChild == null)
            {
                throw new NotFoundException("Defects", "Defects");
            }
            // Starts from the line's current values as a model, lets the delta overwrite just the
            // changed properties, and then writes the merged model back; if Update ran on the bare
            // delta instead, unsent fields would not keep their stored values.
            var resultModel = childSerializer.ToModel(objectFromChild);
            model.Patch(resultModel);
            childSerializer.Update(objectFromChild, resultModel);
            Update(ncmrTransaction);
            return Ok(childSerializer.ToModel(objectFromChild));
        }

        /// <summary>
        /// Removes one defect line chosen by line number and then updates the parent.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({DocEntry})/Defects({DefectsLineNum})")]
        public IHttpActionResult DeleteNcmrTransactionDefects([FromODataUri] int DocEntry, [FromODataUri] int DefectsLineNum)
        {
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            // Searches the parent's child beans through IMasterBean and needs both a U_LineNum
            // match and IsRowFilled, so a row that is not filled is never picked even if its
            // number matches.
            var uDOChild = (ncmrTransaction.Defects as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean =>
                   ((childBean as INcmrTransactionDefects).U_LineNum == DefectsLineNum)
                    &&
                    (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (uDOChild != null)
            {
                // DelRowAtPos removes by row position, so the matched bean's CurrentPosition
                // converts the line number into the index to delete.
                int position = (uDOChild as IAdvancedUDOChildBean).CurrentPosition;
                ncmrTransaction.Defects.DelRowAtPos(position);
            }
            else
            {
                // An unknown line number throws here, so the parent Update below runs only after a
                // row was actually removed.
                throw new NotFoundException("udo", "udo");
            }
            Update(ncmrTransaction);
            // A successful delete returns Ok with no body, unlike the other write actions, which
            // return the line.
            return Ok();
        }

        /// <summary>
        /// Same listing flow as for defects, here returning the Reasons list from the converted
        /// parent, with the same query options and expansion cap.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Reasons")] 
        public IQueryable<NcmrTransactionReasons> GetNcmrTransactionReasons([FromODataUri] int DocEntry)
        {
            INcmrTransaction o = GetObjectInstance(DocEntry);
            return (Serializer.ToModel(o).Reasons).AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Reasons({ReasonsLineNum})")]
        public SingleResult<NcmrTransactionReasons> GetNcmrTransactionReasons([FromODataUri] int DocEntry, [FromODataUri]int ReasonsLineNum)
        {
            INcmrTransaction newObject = GetObjectInstance(DocEntry);

            // Reason lines are also matched on U_LineNum, so a missing number raises
            // NotFoundException instead of returning an empty SingleResult.
            NcmrTransactionReasons item = Serializer.ToModel(newObject).Reasons.FirstOrDefault(UDOChild=> ReasonsLineNum == UDOChild.U_LineNum);
            if(item == null)
            {
                  throw new NotFoundException("Reasons", "Reasons");
            }
            // The one-element list keeps $select and $expand usable on the single reason line.
            return SingleResult.Create(new System.Collections.Generic.List<NcmrTransactionReasons>() { item }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/Reasons")]
        public IHttpActionResult PostNcmrTransactionReasons([FromODataUri] int DocEntry, NcmrTransactionReasons model)
        {
            // Creates a reason line, filling only the row that the Add and cursor move below make
            // current.
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            ProcessForceUdoChildBeanSerializer<NcmrTransactionReasons, INcmrTransactionReasons> childSerializer = (GetService<ISerializerHandler>().Get(typeof(INcmrTransactionReasons))) as ProcessForceUdoChildBeanSerializer<NcmrTransactionReasons, INcmrTransactionReasons>;

            // Without moving the cursor to Count - 1 after Add, FillNew would write into whichever
            // reason row was current before.
            ncmrTransaction.Reasons.Add();
            ncmrTransaction.Reasons.SetCurrentLine(ncmrTransaction.Reasons.Count - 1);
            childSerializer.FillNew(ncmrTransaction.Reasons, model);
            Update(ncmrTransaction);
            // The response is read from the Reasons collection, whose cursor is still on the row
            // just added.
            return Ok(childSerializer.ToModel(ncmrTransaction.Reasons));
        }


        [HttpPut]
        [ODataRoute("({DocEntry})/Reasons({ReasonsLineNum})")]
        public IHttpActionResult PutNcmrTransactionReasons([FromODataUri] int DocEntry, [FromODataUri] int ReasonsLineNum, NcmrTransactionReasons model)
        {
            // A full replace of one reason line; fields come entirely from the request body.
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            ProcessForceUdoChildBeanSerializer<NcmrTransactionReasons, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionReasons> childSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.QualityControl.NcmrTransaction.INcmrTransactionReasons))) as ProcessForceUdoChildBeanSerializer<NcmrTransactionReasons, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionReasons>;
            // Lookup by U_LineNum happens before any change, so an unknown number leaves the
            // parent untouched.
            var objectFromChild = ncmrTransaction.Reasons.FirstOrDefault(item => ReasonsLineNum == item.U_LineNum);
            if (objectFromChild == null)
            {
                throw new NotFoundException("Reasons not found", "Reasons not found");
            }
            childSerializer.Update(objectFromChild, model);
            Update(ncmrTransaction);
            return Ok(childSerializer.ToModel(objectFromChild));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Reasons({ReasonsLineNum})")]
        public IHttpActionResult PatchNcmrTransactionReasons([FromODataUri] int DocEntry, [FromODataUri] int ReasonsLineNum, DeepDelta<NcmrTransactionReasons> model)
        {
            // Partial update of a reason line follows the read, patch, write-back order, so only
            // sent properties change.
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            ProcessForceUdoChildBeanSerializer<NcmrTransactionReasons, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionReasons> childSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.QualityControl.NcmrTransaction.INcmrTransactionReasons))) as ProcessForceUdoChildBeanSerializer<NcmrTransactionReasons, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionReasons>;
            var objectFromChild = ncmrTransaction.Reasons.FirstOrDefault(item => ReasonsLineNum == item.U_LineNum);
            if (objectFromChild == null)
            {
                throw new NotFoundException("Reasons", "Reasons");
            }
            var resultModel = childSerializer.ToModel(objectFromChild);
            // Patch overwrites only the properties present in the delta on the model built from
            // the current row.
            model.Patch(resultModel);
            childSerializer.Update(objectFromChild, resultModel);
            Update(ncmrTransaction);
            return Ok(childSerializer.ToModel(objectFromChild));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Reasons({ReasonsLineNum})")]
        public IHttpActionResult DeleteNcmrTransactionReasons([FromODataUri] int DocEntry, [FromODataUri] int ReasonsLineNum)
        {
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            // The reason row is found among the parent's child beans by U_LineNum, and only rows
            // reporting IsRowFilled qualify.
            var uDOChild = (ncmrTransaction.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean =>
                   ((childBean as INcmrTransactionReasons).U_LineNum == ReasonsLineNum)
                    &&
                    (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (uDOChild != null)
            {
                // The bean's CurrentPosition is its row index, which DelRowAtPos needs because it
                // cannot delete by line number.
                int position = (uDOChild as IAdvancedUDOChildBean).CurrentPosition;
                ncmrTransaction.Reasons.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            Update(ncmrTransaction);
            return Ok();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Attachments")] 
        public IQueryable<NcmrTransactionAttachments> GetNcmrTransactionAttachments([FromODataUri] int DocEntry)
        {
            // Attachment lines are listed from the converted parent, and the query options run on
            // that in-memory list.
            INcmrTransaction o = GetObjectInstance(DocEntry);
            return (Serializer.ToModel(o).Attachments).AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        public SingleResult<NcmrTransactionAttachments> GetNcmrTransactionAttachments([FromODataUri] int DocEntry, [FromODataUri]int AttachmentsLineNum)
        {
            INcmrTransaction newObject = GetObjectInstance(DocEntry);

            // Single attachment lookup matches U_LineNum; when nothing matches, NotFoundException
            // is thrown.
            NcmrTransactionAttachments item = Serializer.ToModel(newObject).Attachments.FirstOrDefault(UDOChild=> AttachmentsLineNum == UDOChild.U_LineNum);
            if(item == null)
            {
                  throw new NotFoundException("Attachments", "Attachments");
            }
            return SingleResult.Create(new System.Collections.Generic.List<NcmrTransactionAttachments>() { item }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/Attachments")]
        public IHttpActionResult PostNcmrTransactionAttachments([FromODataUri] int DocEntry, NcmrTransactionAttachments model)
        {
            // Adding an attachment line uses the same sequence: add a row, move the cursor to it,
            // fill it, update the parent, read it back.
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            ProcessForceUdoChildBeanSerializer<NcmrTransactionAttachments, INcmrTransactionAttachments> childSerializer = (GetService<ISerializerHandler>().Get(typeof(INcmrTransactionAttachments))) as ProcessForceUdoChildBeanSerializer<NcmrTransactionAttachments, INcmrTransactionAttachments>;

            ncmrTransaction.Attachments.Add();
            // Moving the cursor to the last index is what makes FillNew target the new attachment
            // row rather than an existing one.
            ncmrTransaction.Attachments.SetCurrentLine(ncmrTransaction.Attachments.Count - 1);
            childSerializer.FillNew(ncmrTransaction.Attachments, model);
            Update(ncmrTransaction);
            return Ok(childSerializer.ToModel(ncmrTransaction.Attachments));
        }


        [HttpPut]
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult PutNcmrTransactionAttachments([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum, NcmrTransactionAttachments model)
        {
            // Replaces an attachment line in full, after checking that its line number exists.
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            ProcessForceUdoChildBeanSerializer<NcmrTransactionAttachments, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionAttachments> childSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.QualityControl.NcmrTransaction.INcmrTransactionAttachments))) as ProcessForceUdoChildBeanSerializer<NcmrTransactionAttachments, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionAttachments>;
            var objectFromChild = ncmrTransaction.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (objectFromChild == null)
            {
                throw new NotFoundException("Attachments not found", "Attachments not found");
            }
            childSerializer.Update(objectFromChild, model);
            Update(ncmrTransaction);
            return Ok(childSerializer.ToModel(objectFromChild));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult PatchNcmrTransactionAttachments([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum, DeepDelta<NcmrTransactionAttachments> model)
        {
            // Patching an attachment line merges the delta into the current values before writing,
            // so unsent fields are kept.
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            ProcessForceUdoChildBeanSerializer<NcmrTransactionAttachments, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionAttachments> childSerializer = (GetService<ISerializerHandler>().Get(typeof(API.Documents.QualityControl.NcmrTransaction.INcmrTransactionAttachments))) as ProcessForceUdoChildBeanSerializer<NcmrTransactionAttachments, API.Documents.QualityControl.NcmrTransaction.INcmrTransactionAttachments>;
            var objectFromChild = ncmrTransaction.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (objectFromChild == null)
            {
                throw new NotFoundException("Attachments", "Attachments");
            }
            var resultModel = childSerializer.ToModel(objectFromChild);
            // The delta is applied to the model built from the stored row, and that merged model
            // is what Update receives.
            model.Patch(resultModel);
            childSerializer.Update(objectFromChild, resultModel);
            Update(ncmrTransaction);
            return Ok(childSerializer.ToModel(objectFromChild));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult DeleteNcmrTransactionAttachments([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum)
        {
            INcmrTransaction ncmrTransaction = GetObjectInstance(DocEntry);
            // Among the parent's child beans, the first filled row with a matching U_LineNum is
            // the one chosen for removal.
            var uDOChild = (ncmrTransaction.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean =>
                   ((childBean as INcmrTransactionAttachments).U_LineNum == AttachmentsLineNum)
                    &&
                    (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (uDOChild != null)
            {
                // Deletion goes by position, so the matched bean's CurrentPosition gives the row
                // index to remove.
                int position = (uDOChild as IAdvancedUDOChildBean).CurrentPosition;
                ncmrTransaction.Attachments.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Reached only when a row was found and removed; otherwise the NotFoundException above
            // ends the request.
            Update(ncmrTransaction);
            return Ok();
        }

    }
}
