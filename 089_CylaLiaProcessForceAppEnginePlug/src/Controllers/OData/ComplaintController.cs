/*
 * Exposes OData routes under the Complaint prefix for four child collections of a complaint
 * document: Reasons, Batches, SerialNumbers and Attachments. Each collection gets the same six
 * actions: list GET, single GET, POST, PUT, PATCH and DELETE. Every action first loads the parent
 * with GetObjectInstance(DocEntry). Reads serialize the whole parent through Serializer.ToModel
 * and then pick from the model's child list. Writes change the loaded child beans through a child
 * serializer looked up by interface type from ISerializerHandler, then call Update(obj) on the
 * whole parent. Child lines are matched by U_LineNum, not by list index.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.QualityControl.Complaint;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;
    using System.Web.Http;


    /// <summary>
    /// The route templates on the actions are appended to this prefix, giving paths such as
    /// Complaint(5)/Reasons(2); the int key type argument matches the int DocEntry parameter every
    /// action takes.
    /// </summary>
    [ODataRoutePrefix("Complaint")]
    public class ComplaintController : ProcessForceODataController<Complaint,IComplaint,int>
    {
        /// <summary>
        /// The table name is returned as it stands and is not built from other values.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return @"@CT_PF_OCPL";
            }
        }
        /// <summary>
        /// The key column name is the same text as the {DocEntry} route segment and parameter used
        /// by every action below.
        /// </summary>
        protected override string KeyName
        {
            get
            {
                return @"DocEntry";
            }
        }
        protected override string ObjectType
        {
            get
            {
                return @"Complaint";
            }
        }
        
        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion.eUDOVersion2;
            }
        }
        
        /// <summary>
        /// Serializes the entire parent document even though only one collection is returned.
        /// EnableQuery then applies $filter, $top and similar options to the list held in memory,
        /// with $expand nesting capped at depth 10.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("(" + @"{DocEntry}" + ")/Reasons")]
        public IQueryable<ComplaintReasons> GetComplaintReasons(
        [FromODataUri] int DocEntry)
        {
            // The parent is loaded before any filtering, so a request for one child still costs a
            // full document load and serialization.
            var obj = GetObjectInstance(DocEntry);

            var model = Serializer.ToModel(obj);
            return model.Reasons.AsQueryable();
        }
        
        /// <summary>
        /// Finds the line by its U_LineNum value, not by its position. With lines numbered 1 and 3,
        /// Reasons(2) throws NotFoundException even though two lines exist. If two lines share a
        /// number, FirstOrDefault returns the first one.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("(" + @"{DocEntry}" + ")/Reasons(" + @"{ReasonsLineNum}" + ")")]
        public SingleResult<ComplaintReasons> GetComplaintReasons(
        [FromODataUri] int DocEntry, 
        [FromODataUri] int ReasonsLineNum)
        {
            var obj = GetObjectInstance(DocEntry);

            var model = Serializer.ToModel(obj);
            var childItem = model.Reasons.FirstOrDefault(item => ReasonsLineNum == item.U_LineNum);
            
            if (childItem == null)
            {
                throw new NotFoundException("Reasons", "Reasons");
            }
            
            // Wrapping the single match in a one-element queryable lets EnableQuery still apply
            // $select and $expand to it.
            return SingleResult.Create(new List<ComplaintReasons>() { childItem }.AsQueryable());
        }
        
        [HttpPost]
        [ODataRoute("(" + @"{DocEntry}" + ")/Reasons")]
        public IHttpActionResult PostComplaintReasons(
            [FromODataUri] int DocEntry,
            ComplaintReasons model)
        {
            var obj = GetObjectInstance(DocEntry);
            // The as-cast gives null if the registered serializer is not this generic type. The
            // first call on childSerializer would then throw a NullReferenceException.
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintReasons)) as ProcessForceUdoChildBeanSerializer<ComplaintReasons, IComplaintReasons>;
            obj.Reasons.Add();
            obj.Reasons.SetCurrentLine(obj.Reasons.Count - 1);
            childSerializer.FillNew(obj.Reasons, model);
            Update(obj);
            // Serializes the collection object after Update, so the response describes the row the
            // collection points at when the call returns.
            return Ok(childSerializer.ToModel(obj.Reasons)); 
        }
        
        /// <summary>
        /// Replaces a whole line. The lookup enumerates the loaded bean collection, unlike the GET
        /// actions, which search the serialized model. A missing U_LineNum throws before Update
        /// runs, so nothing is saved.
        /// </summary>
        [HttpPut]
        [ODataRoute("(" + @"{DocEntry}" + ")/Reasons(" + @"{ReasonsLineNum}" + ")")]
        public IHttpActionResult PutComplaintReasons(
            [FromODataUri] int DocEntry,
            [FromODataUri] int ReasonsLineNum,
            ComplaintReasons model)
        {
            var obj = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintReasons)) as ProcessForceUdoChildBeanSerializer<ComplaintReasons, IComplaintReasons>;
            
            var childItem = obj.Reasons.FirstOrDefault(item => ReasonsLineNum == item.U_LineNum);

            if (childItem == null)
            {
                throw new NotFoundException("Reasons not found", "Reasons not found");
            }
            // Full replacement: Update copies every field of the incoming model onto the found
            // bean.
            childSerializer.Update(childItem, model);

            Update(obj);
            return Ok(childSerializer.ToModel(childItem)); 
        }
        
        /// <summary>
        /// Partial update done as read, patch, write. The stored row is first turned into a model,
        /// then the delta overwrites only the properties present in the request, then the merged
        /// model is written back. Because ToModel runs before Patch, fields not in the request keep
        /// their stored values. A delta holding one property changes only that property.
        /// </summary>
        [HttpPatch]
        [ODataRoute("(" + @"{DocEntry}" + ")/Reasons(" + @"{ReasonsLineNum}" + ")")]
        public IHttpActionResult PatchComplaintReasons(
            [FromODataUri] int DocEntry,
            [FromODataUri] int ReasonsLineNum,
            DeepDelta<ComplaintReasons> model)
        {
            var obj = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintReasons)) as ProcessForceUdoChildBeanSerializer<ComplaintReasons, IComplaintReasons>;
                        
            var childItem = obj.Reasons.FirstOrDefault(item => ReasonsLineNum == item.U_LineNum);

            if (childItem == null)
            {
                throw new NotFoundException("Reasons", "Reasons");
            }
            
            var childModel = childSerializer.ToModel(childItem);
            model.Patch(childModel);
            childSerializer.Update(childItem, childModel);

            Update(obj);
            return Ok(childSerializer.ToModel(childItem));  
        }
        
         /// <summary>
         /// Unlike PUT and PATCH, this lookup walks IMasterBean.Childs through
         /// IAdvancedUDOChildBean. It also requires IsRowFilled, so a row that matches the line
         /// number but is not filled is not picked.
         /// </summary>
         [HttpDelete]
        [ODataRoute("(" + @"{DocEntry}" + ")/Reasons(" + @"{ReasonsLineNum}" + ")")]
        public IHttpActionResult DeleteComplaintReasons(
            [FromODataUri] int DocEntry,
            [FromODataUri] int ReasonsLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            
            var childItem = (obj.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => (childBean as IComplaintReasons).U_LineNum == ReasonsLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (childItem != null)
            {               
                // DelRowAtPos takes the row's position, not its U_LineNum. A line numbered 5 may
                // sit at position 2, so the position is read from the found bean.
                var currentPos = (childItem as IAdvancedUDOChildBean).CurrentPosition;

                obj.Reasons.DelRowAtPos(currentPos);
            }
            else
            {
                // A missing line throws before Update is reached, so the parent is left unsaved.
                throw new NotFoundException("udo", "udo");
            }

            // The removal is persisted by saving the whole parent, the same as for the other
            // writes.
            Update(obj);
            return Ok();
        }
        
        /// <summary>
        /// Same full-document serialization as the Reasons list, returning only the Batches
        /// collection for EnableQuery to filter.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("(" + @"{DocEntry}" + ")/Batches")]
        public IQueryable<ComplaintBatches> GetComplaintBatches(
        [FromODataUri] int DocEntry)
        {
            var obj = GetObjectInstance(DocEntry);

            var model = Serializer.ToModel(obj);
            return model.Batches.AsQueryable();
        }
        
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("(" + @"{DocEntry}" + ")/Batches(" + @"{BatchesLineNum}" + ")")]
        public SingleResult<ComplaintBatches> GetComplaintBatches(
        [FromODataUri] int DocEntry, 
        [FromODataUri] int BatchesLineNum)
        {
            var obj = GetObjectInstance(DocEntry);

            var model = Serializer.ToModel(obj);
            // Batch lines are found by U_LineNum in the serialized model, so a line number that is
            // not present throws even when the collection has rows.
            var childItem = model.Batches.FirstOrDefault(item => BatchesLineNum == item.U_LineNum);
            
            if (childItem == null)
            {
                throw new NotFoundException("Batches", "Batches");
            }
            
            return SingleResult.Create(new List<ComplaintBatches>() { childItem }.AsQueryable());
        }
        
        [HttpPost]
        [ODataRoute("(" + @"{DocEntry}" + ")/Batches")]
        public IHttpActionResult PostComplaintBatches(
            [FromODataUri] int DocEntry,
            ComplaintBatches model)
        {
            var obj = GetObjectInstance(DocEntry);
            // The serializer is looked up by the IComplaintBatches interface type. The same null
            // risk from the as-cast applies if a different serializer type is registered.
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintBatches)) as ProcessForceUdoChildBeanSerializer<ComplaintBatches, IComplaintBatches>;
            // Add, SetCurrentLine(Count - 1) and FillNew must stay in this order so FillNew writes
            // into the newly appended batch row.
            obj.Batches.Add();
            obj.Batches.SetCurrentLine(obj.Batches.Count - 1);
            childSerializer.FillNew(obj.Batches, model);
            Update(obj);
            return Ok(childSerializer.ToModel(obj.Batches)); 
        }
        
        [HttpPut]
        [ODataRoute("(" + @"{DocEntry}" + ")/Batches(" + @"{BatchesLineNum}" + ")")]
        public IHttpActionResult PutComplaintBatches(
            [FromODataUri] int DocEntry,
            [FromODataUri] int BatchesLineNum,
            ComplaintBatches model)
        {
            var obj = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintBatches)) as ProcessForceUdoChildBeanSerializer<ComplaintBatches, IComplaintBatches>;
            
            // Searches the loaded Batches beans, so the bean found here is the one Update(obj)
            // later saves.
            var childItem = obj.Batches.FirstOrDefault(item => BatchesLineNum == item.U_LineNum);

            if (childItem == null)
            {
                throw new NotFoundException("Batches not found", "Batches not found");
            }
            childSerializer.Update(childItem, model);

            Update(obj);
            return Ok(childSerializer.ToModel(childItem)); 
        }
        
        [HttpPatch]
        [ODataRoute("(" + @"{DocEntry}" + ")/Batches(" + @"{BatchesLineNum}" + ")")]
        public IHttpActionResult PatchComplaintBatches(
            [FromODataUri] int DocEntry,
            [FromODataUri] int BatchesLineNum,
            DeepDelta<ComplaintBatches> model)
        {
            var obj = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintBatches)) as ProcessForceUdoChildBeanSerializer<ComplaintBatches, IComplaintBatches>;
                        
            // The stored values are read before Patch so that fields absent from the delta are
            // kept.
            var childItem = obj.Batches.FirstOrDefault(item => BatchesLineNum == item.U_LineNum);

            if (childItem == null)
            {
                throw new NotFoundException("Batches", "Batches");
            }
            
            // ToModel here reflects the row as currently stored, which is the base the delta is
            // merged onto.
            var childModel = childSerializer.ToModel(childItem);
            model.Patch(childModel);
            childSerializer.Update(childItem, childModel);

            Update(obj);
            return Ok(childSerializer.ToModel(childItem));  
        }
        
         [HttpDelete]
        [ODataRoute("(" + @"{DocEntry}" + ")/Batches(" + @"{BatchesLineNum}" + ")")]
        public IHttpActionResult DeleteComplaintBatches(
            [FromODataUri] int DocEntry,
            [FromODataUri] int BatchesLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            
            // Filled rows only. The search runs over the master's child rows, and each row is
            // checked as an IComplaintBatches line number.
            var childItem = (obj.Batches as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => (childBean as IComplaintBatches).U_LineNum == BatchesLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (childItem != null)
            {               
                var currentPos = (childItem as IAdvancedUDOChildBean).CurrentPosition;

                // Deletes by the position of the matched row rather than by its line number.
                obj.Batches.DelRowAtPos(currentPos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(obj);
            return Ok();
        }
        
        /// <summary>
        /// Full parent serialization, returning only the SerialNumbers list for in-memory query
        /// options.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("(" + @"{DocEntry}" + ")/SerialNumbers")]
        public IQueryable<ComplaintSerialNumbers> GetComplaintSerialNumbers(
        [FromODataUri] int DocEntry)
        {
            var obj = GetObjectInstance(DocEntry);

            var model = Serializer.ToModel(obj);
            return model.SerialNumbers.AsQueryable();
        }
        
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("(" + @"{DocEntry}" + ")/SerialNumbers(" + @"{SerialNumbersLineNum}" + ")")]
        public SingleResult<ComplaintSerialNumbers> GetComplaintSerialNumbers(
        [FromODataUri] int DocEntry, 
        [FromODataUri] int SerialNumbersLineNum)
        {
            var obj = GetObjectInstance(DocEntry);

            var model = Serializer.ToModel(obj);
            // A line missing from the model's SerialNumbers list ends the request with
            // NotFoundException.
            var childItem = model.SerialNumbers.FirstOrDefault(item => SerialNumbersLineNum == item.U_LineNum);
            
            if (childItem == null)
            {
                throw new NotFoundException("SerialNumbers", "SerialNumbers");
            }
            
            return SingleResult.Create(new List<ComplaintSerialNumbers>() { childItem }.AsQueryable());
        }
        
        [HttpPost]
        [ODataRoute("(" + @"{DocEntry}" + ")/SerialNumbers")]
        public IHttpActionResult PostComplaintSerialNumbers(
            [FromODataUri] int DocEntry,
            ComplaintSerialNumbers model)
        {
            var obj = GetObjectInstance(DocEntry);
            // Each collection has its own serializer, chosen by its interface type; here
            // IComplaintSerialNumbers.
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintSerialNumbers)) as ProcessForceUdoChildBeanSerializer<ComplaintSerialNumbers, IComplaintSerialNumbers>;
            // The new serial-number row becomes the current line before FillNew, so the body lands
            // in the appended row and not an existing one.
            obj.SerialNumbers.Add();
            obj.SerialNumbers.SetCurrentLine(obj.SerialNumbers.Count - 1);
            childSerializer.FillNew(obj.SerialNumbers, model);
            Update(obj);
            return Ok(childSerializer.ToModel(obj.SerialNumbers)); 
        }
        
        [HttpPut]
        [ODataRoute("(" + @"{DocEntry}" + ")/SerialNumbers(" + @"{SerialNumbersLineNum}" + ")")]
        public IHttpActionResult PutComplaintSerialNumbers(
            [FromODataUri] int DocEntry,
            [FromODataUri] int SerialNumbersLineNum,
            ComplaintSerialNumbers model)
        {
            var obj = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintSerialNumbers)) as ProcessForceUdoChildBeanSerializer<ComplaintSerialNumbers, IComplaintSerialNumbers>;
            
            // Line lookup on the loaded beans, by U_LineNum rather than by position.
            var childItem = obj.SerialNumbers.FirstOrDefault(item => SerialNumbersLineNum == item.U_LineNum);

            if (childItem == null)
            {
                throw new NotFoundException("SerialNumbers not found", "SerialNumbers not found");
            }
            // Whole-model replacement: fields left out of the request body are set from the
            // model's values, not kept from the stored row.
            childSerializer.Update(childItem, model);

            Update(obj);
            return Ok(childSerializer.ToModel(childItem)); 
        }
        
        [HttpPatch]
        [ODataRoute("(" + @"{DocEntry}" + ")/SerialNumbers(" + @"{SerialNumbersLineNum}" + ")")]
        public IHttpActionResult PatchComplaintSerialNumbers(
            [FromODataUri] int DocEntry,
            [FromODataUri] int SerialNumbersLineNum,
            DeepDelta<ComplaintSerialNumbers> model)
        {
            var obj = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintSerialNumbers)) as ProcessForceUdoChildBeanSerializer<ComplaintSerialNumbers, IComplaintSerialNumbers>;
                        
            var childItem = obj.SerialNumbers.FirstOrDefault(item => SerialNumbersLineNum == item.U_LineNum);

            if (childItem == null)
            {
                throw new NotFoundException("SerialNumbers", "SerialNumbers");
            }
            
            // Read, patch, write, as for the other collections, so unsent fields keep their stored
            // values.
            var childModel = childSerializer.ToModel(childItem);
            model.Patch(childModel);
            childSerializer.Update(childItem, childModel);

            Update(obj);
            return Ok(childSerializer.ToModel(childItem));  
        }
        
         [HttpDelete]
        [ODataRoute("(" + @"{DocEntry}" + ")/SerialNumbers(" + @"{SerialNumbersLineNum}" + ")")]
        public IHttpActionResult DeleteComplaintSerialNumbers(
            [FromODataUri] int DocEntry,
            [FromODataUri] int SerialNumbersLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            
            // Only filled rows with a matching line number count. An unfilled row with the same
            // number is skipped and leads to the not-found branch.
            var childItem = (obj.SerialNumbers as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => (childBean as IComplaintSerialNumbers).U_LineNum == SerialNumbersLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (childItem != null)
            {               
                var currentPos = (childItem as IAdvancedUDOChildBean).CurrentPosition;

                // CurrentPosition of the matched bean is the row index passed to the delete call.
                obj.SerialNumbers.DelRowAtPos(currentPos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(obj);
            return Ok();
        }
        
        /// <summary>
        /// Returns only the Attachments list after serializing the whole document, with expansion
        /// depth capped at 10.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("(" + @"{DocEntry}" + ")/Attachments")]
        public IQueryable<ComplaintAttachments> GetComplaintAttachments(
        [FromODataUri] int DocEntry)
        {
            var obj = GetObjectInstance(DocEntry);

            var model = Serializer.ToModel(obj);
            return model.Attachments.AsQueryable();
        }
        
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("(" + @"{DocEntry}" + ")/Attachments(" + @"{AttachmentsLineNum}" + ")")]
        public SingleResult<ComplaintAttachments> GetComplaintAttachments(
        [FromODataUri] int DocEntry, 
        [FromODataUri] int AttachmentsLineNum)
        {
            var obj = GetObjectInstance(DocEntry);

            var model = Serializer.ToModel(obj);
            // Matched by line number; with no matching line, no attachment is returned and
            // NotFoundException is thrown.
            var childItem = model.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            
            if (childItem == null)
            {
                throw new NotFoundException("Attachments", "Attachments");
            }
            
            return SingleResult.Create(new List<ComplaintAttachments>() { childItem }.AsQueryable());
        }
        
        [HttpPost]
        [ODataRoute("(" + @"{DocEntry}" + ")/Attachments")]
        public IHttpActionResult PostComplaintAttachments(
            [FromODataUri] int DocEntry,
            ComplaintAttachments model)
        {
            var obj = GetObjectInstance(DocEntry);
            // The child serializer for IComplaintAttachments performs FillNew, Update and ToModel
            // on attachment rows.
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintAttachments)) as ProcessForceUdoChildBeanSerializer<ComplaintAttachments, IComplaintAttachments>;
            // Count - 1 is the index of the row Add just appended, because indexes start at 0.
            obj.Attachments.Add();
            obj.Attachments.SetCurrentLine(obj.Attachments.Count - 1);
            childSerializer.FillNew(obj.Attachments, model);
            Update(obj);
            return Ok(childSerializer.ToModel(obj.Attachments)); 
        }
        
        [HttpPut]
        [ODataRoute("(" + @"{DocEntry}" + ")/Attachments(" + @"{AttachmentsLineNum}" + ")")]
        public IHttpActionResult PutComplaintAttachments(
            [FromODataUri] int DocEntry,
            [FromODataUri] int AttachmentsLineNum,
            ComplaintAttachments model)
        {
            var obj = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintAttachments)) as ProcessForceUdoChildBeanSerializer<ComplaintAttachments, IComplaintAttachments>;
            
            // A missing attachment line throws before any write, so the parent is not saved.
            var childItem = obj.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);

            if (childItem == null)
            {
                throw new NotFoundException("Attachments not found", "Attachments not found");
            }
            childSerializer.Update(childItem, model);

            Update(obj);
            return Ok(childSerializer.ToModel(childItem));    
        }
        
        [HttpPatch]
        [ODataRoute("(" + @"{DocEntry}" + ")/Attachments(" + @"{AttachmentsLineNum}" + ")")]
        public IHttpActionResult PatchComplaintAttachments(
            [FromODataUri] int DocEntry,
            [FromODataUri] int AttachmentsLineNum,
            DeepDelta<ComplaintAttachments> model)
        {
            var obj = GetObjectInstance(DocEntry);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IComplaintAttachments)) as ProcessForceUdoChildBeanSerializer<ComplaintAttachments, IComplaintAttachments>;
                        
            // Looks up the line by U_LineNum, so the row changed is the one whose line number is
            // in the route.
            var childItem = obj.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);

            if (childItem == null)
            {
                throw new NotFoundException("Attachments", "Attachments");
            }
            
            // The current row values form the base that the delta is applied to, then the merged
            // model goes back through Update.
            var childModel = childSerializer.ToModel(childItem);
            model.Patch(childModel);
            childSerializer.Update(childItem, childModel);

            Update(obj);
            return Ok(childSerializer.ToModel(childItem));  
        }
        
         [HttpDelete]
        [ODataRoute("(" + @"{DocEntry}" + ")/Attachments(" + @"{AttachmentsLineNum}" + ")")]
        public IHttpActionResult DeleteComplaintAttachments(
            [FromODataUri] int DocEntry,
            [FromODataUri] int AttachmentsLineNum)
        {
            var obj = GetObjectInstance(DocEntry);
            
            // Same filled-row search as the other deletes, casting each child row to
            // IComplaintAttachments to compare line numbers.
            var childItem = (obj.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => (childBean as IComplaintAttachments).U_LineNum == AttachmentsLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (childItem != null)
            {               
                var currentPos = (childItem as IAdvancedUDOChildBean).CurrentPosition;

                // Removes the row at the matched bean's position. The save then happens through
                // Update(obj) below.
                obj.Attachments.DelRowAtPos(currentPos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(obj);
            return Ok();
        }
    }
}
