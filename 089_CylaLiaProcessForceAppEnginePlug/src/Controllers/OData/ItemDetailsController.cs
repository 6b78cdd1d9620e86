/*
 * Serves an ItemDetails object's nine child line collections over OData routes under
 * ItemDetails({Code}), each with a list read, a single read, create, full replace, partial patch
 * and delete. Every action first obtains the parent object from the base controller by Code. Reads
 * convert the whole object with the base Serializer and take one collection from the result.
 * Create, replace and patch fetch a child serializer for that collection from ISerializerHandler
 * and edit the live child bean. Lines are addressed by their U_LineNum value rather than by row
 * position, and every write ends by passing the whole parent object to Update.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Routes below are relative to this prefix, so the template ({Code})/Revisions answers
    /// ItemDetails('A')/Revisions. The generic arguments give the model type, the bean interface
    /// and a string key, which fits the string Code parameter every action receives.
    /// </summary>
    [ODataRoutePrefix("ItemDetails")]
    public class ItemDetailsController : ProcessForceODataController<ItemDetails, IItemDetails, string>
    {
        /// <summary>
        /// Table name the base controller asks for, returned as a fixed literal.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "@CT_PF_OIDT";
            }
        }
        /// <summary>
        /// Key field name, the same name as the Code route parameter each action takes.
        /// </summary>
        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }
        /// <summary>
        /// Object type name given to the base controller; it matches the route prefix.
        /// </summary>
        protected override string ObjectType
        {
            get
            {
                return "ItemDetails";
            }
        }
        /// <summary>
        /// Marks the object as a header with lines, which is the shape the child collection routes
        /// below edit.
        /// </summary>
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion
        {
            get
            {
                return CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.HeaderLine;
            }
        }
        /// <summary>
        /// Lists every Revisions line of one object. The collection is returned as an IQueryable so
        /// EnableQuery can apply $filter, $orderby, $select and $expand, nested at most 10 levels,
        /// after the action returns.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Revisions")]
        public IQueryable<ItemDetailsRevisions> GetItemDetailsRevisions([FromODataUri]string Code)
        {
            // The parent object is always looked up by Code before any line is read or changed.
            var objectInstance = GetObjectInstance(Code);
            return Serializer.ToModel(objectInstance).Revisions.AsQueryable();
        }

        /// <summary>
        /// Reads one line by its U_LineNum value: for ItemDetails('A')/Revisions(5) the line whose
        /// U_LineNum is 5 is returned, even when it sits in the first row.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Revisions({RevisionsLineNum})")]
        public SingleResult<ItemDetailsRevisions> GetItemDetailsRevisions([FromODataUri]string Code,[FromODataUri]int RevisionsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            // The search runs on the converted model, not the bean, so the row has the same fields
            // as the list route returns.
            var row = Serializer.ToModel(objectInstance).Revisions.FirstOrDefault(item => RevisionsLineNum == item.U_LineNum);
            // No matching line raises NotFoundException; when several lines share a number,
            // FirstOrDefault takes the first.
            if (row == null)
                throw new NotFoundException("Revisions", "Revisions");
            // A one-element queryable inside SingleResult lets EnableQuery treat the row as a
            // single entity for $select and $expand.
            return SingleResult.Create(new[] { row }.AsQueryable());
        }

        /// <summary>
        /// Appends one Revisions line built from the request body, writing into the bean through
        /// the child serializer registered for IItemDetailsRevisions.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Revisions")]
        public IHttpActionResult PostItemDetailsRevisions([FromODataUri]string Code, ItemDetailsRevisions model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsRevisions)) as ProcessForceUdoChildBeanSerializer<ItemDetailsRevisions, IItemDetailsRevisions>;
            // The new empty row has to exist before FillNew can write into it.
            objectInstance.Revisions.Add();
            // Selects the last row, the one just added: if Add brings Count to 4, index 3 becomes
            // current. FillNew and ToModel are handed the collection rather than a row, so this
            // selection must come before them.
            objectInstance.Revisions.SetCurrentLine(objectInstance.Revisions.Count - 1);
            serializer.FillNew(objectInstance.Revisions, model);
            // Update receives the whole parent object; the new line goes back only as part of it.
            Update(objectInstance);
            // The reply is read back from the bean after Update, so it shows the line as it stands
            // then.
            return Ok(serializer.ToModel(objectInstance.Revisions));
        }

        /// <summary>
        /// Replaces one Revisions line with the posted model. The row comes from the live bean
        /// collection, so what serializer.Update writes lands on the object later passed to Update.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Revisions({RevisionsLineNum})")]
        public IHttpActionResult PutItemDetailsRevisions([FromODataUri]string Code, [FromODataUri]int RevisionsLineNum, ItemDetailsRevisions model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsRevisions)) as ProcessForceUdoChildBeanSerializer<ItemDetailsRevisions, IItemDetailsRevisions>;
            IItemDetailsRevisions row = objectInstance.Revisions.FirstOrDefault(item => RevisionsLineNum == item.U_LineNum);
            // An unknown line number throws before anything is written or updated.
            if (row == null)
                throw new NotFoundException("Revisions not found", "Revisions not found");
            // Unlike PATCH, the posted model is written as received, with no merge against the
            // current row values.
            serializer.Update(row, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Applies a partial change to one Revisions line; DeepDelta carries only the properties
        /// present in the body.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Revisions({RevisionsLineNum})")]
        public IHttpActionResult PatchItemDetailsRevisions([FromODataUri]string Code, [FromODataUri]int RevisionsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<ItemDetailsRevisions> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsRevisions)) as ProcessForceUdoChildBeanSerializer<ItemDetailsRevisions, IItemDetailsRevisions>;
            IItemDetailsRevisions row = objectInstance.Revisions.FirstOrDefault(item => RevisionsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Revisions", "Revisions");
            // The current row is read into a model first so the patch has complete values to start
            // from.
            var rowDto = serializer.ToModel(row);
            // Only sent properties are overwritten: a body naming one field changes that field and
            // keeps every other value read just before.
            model.Patch(rowDto);
            // The merged model is then written back in full, and the action ends as PUT does.
            serializer.Update(row, rowDto);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Removes one Revisions line chosen by U_LineNum.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Revisions({RevisionsLineNum})")]
        public IHttpActionResult DeleteItemDetailsRevisions([FromODataUri]string Code, [FromODataUri]int RevisionsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            
            // Searches the children of the master bean reached through the Revisions collection,
            // taking the first whose U_LineNum matches and whose IsRowFilled is true, so an
            // unfilled row with the same number is passed over.
            var child = (objectInstance.Revisions as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IItemDetailsRevisions).U_LineNum == RevisionsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                // DelRowAtPos needs a row index, which CurrentPosition supplies; the line number
                // itself is not a position.
                int RowToDelete = (child as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Revisions.DelRowAtPos(RowToDelete);
            }
            else
                throw new NotFoundException("udo", "udo");
            // Update runs only after a row was deleted; the not-found branch throws first and
            // skips it.
            Update(objectInstance);
            return Ok();
        }

        /// <summary>
        /// Lists all Attachments lines of the object; query options from the URL are applied by
        /// EnableQuery to the returned IQueryable.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Attachments")]
        public IQueryable<ItemDetailsAttachments> GetItemDetailsAttachments([FromODataUri]string Code)
        {
            var objectInstance = GetObjectInstance(Code);
            return Serializer.ToModel(objectInstance).Attachments.AsQueryable();
        }

        /// <summary>
        /// Returns the Attachments line whose U_LineNum equals the key, e.g.
        /// ItemDetails('A')/Attachments(3) matches U_LineNum 3 wherever that row sits.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public SingleResult<ItemDetailsAttachments> GetItemDetailsAttachments([FromODataUri]string Code,[FromODataUri]int AttachmentsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            // The model of the whole object is built, then its Attachments list is searched.
            var row = Serializer.ToModel(objectInstance).Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Attachments", "Attachments");
            return SingleResult.Create(new[] { row }.AsQueryable());
        }

        /// <summary>
        /// Adds an Attachments line: the empty row is appended, made current, filled from the body,
        /// and the parent is passed to Update.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Attachments")]
        public IHttpActionResult PostItemDetailsAttachments([FromODataUri]string Code, ItemDetailsAttachments model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsAttachments)) as ProcessForceUdoChildBeanSerializer<ItemDetailsAttachments, IItemDetailsAttachments>;
            objectInstance.Attachments.Add();
            // Count - 1 is the index of the row Add just appended, so FillNew and the reply
            // address the new line.
            objectInstance.Attachments.SetCurrentLine(objectInstance.Attachments.Count - 1);
            serializer.FillNew(objectInstance.Attachments, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(objectInstance.Attachments));
        }

        /// <summary>
        /// Replaces an Attachments line found by U_LineNum in the live bean with the posted model.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult PutItemDetailsAttachments([FromODataUri]string Code, [FromODataUri]int AttachmentsLineNum, ItemDetailsAttachments model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsAttachments)) as ProcessForceUdoChildBeanSerializer<ItemDetailsAttachments, IItemDetailsAttachments>;
            // The lookup is on the bean, not on a converted model, so the row edited here is part
            // of the object passed to Update.
            IItemDetailsAttachments row = objectInstance.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Attachments not found", "Attachments not found");
            serializer.Update(row, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Patches an Attachments line: the row is read into a model, the delta's sent fields are
        /// laid over it, and the result is written back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult PatchItemDetailsAttachments([FromODataUri]string Code, [FromODataUri]int AttachmentsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<ItemDetailsAttachments> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsAttachments)) as ProcessForceUdoChildBeanSerializer<ItemDetailsAttachments, IItemDetailsAttachments>;
            IItemDetailsAttachments row = objectInstance.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Attachments", "Attachments");
            var rowDto = serializer.ToModel(row);
            // Fields left out of the body keep the values read from the row one step earlier.
            model.Patch(rowDto);
            serializer.Update(row, rowDto);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Deletes the Attachments line whose U_LineNum matches and whose row is filled, using its
        /// position for DelRowAtPos.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult DeleteItemDetailsAttachments([FromODataUri]string Code, [FromODataUri]int AttachmentsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            
            // Only a child whose IsRowFilled is true can match, so an empty row carrying the same
            // number is never chosen.
            var child = (objectInstance.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IItemDetailsAttachments).U_LineNum == AttachmentsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                // CurrentPosition gives the row index DelRowAtPos needs; a line numbered 7 may sit
                // at index 2.
                int RowToDelete = (child as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Attachments.DelRowAtPos(RowToDelete);
            }
            else
                throw new NotFoundException("udo", "udo");
            // Reached only when a row was deleted; otherwise NotFoundException has already been
            // thrown.
            Update(objectInstance);
            return Ok();
        }

        /// <summary>
        /// Lists the Classifications lines, taken from the model of the whole object and returned
        /// as an IQueryable for EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Classifications")]
        public IQueryable<ItemDetailsClassifications> GetItemDetailsClassifications([FromODataUri]string Code)
        {
            var objectInstance = GetObjectInstance(Code);
            return Serializer.ToModel(objectInstance).Classifications.AsQueryable();
        }

        /// <summary>
        /// Reads one Classifications line by U_LineNum; no match throws NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public SingleResult<ItemDetailsClassifications> GetItemDetailsClassifications([FromODataUri]string Code,[FromODataUri]int ClassificationsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            var row = Serializer.ToModel(objectInstance).Classifications.FirstOrDefault(item => ClassificationsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Classifications", "Classifications");
            // Wrapping the row in SingleResult lets $select and $expand apply to it as to a single
            // entity.
            return SingleResult.Create(new[] { row }.AsQueryable());
        }

        /// <summary>
        /// Appends a Classifications line; the child serializer for IItemDetailsClassifications
        /// fills the new row from the body.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Classifications")]
        public IHttpActionResult PostItemDetailsClassifications([FromODataUri]string Code, ItemDetailsClassifications model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsClassifications)) as ProcessForceUdoChildBeanSerializer<ItemDetailsClassifications, IItemDetailsClassifications>;
            objectInstance.Classifications.Add();
            // Makes the appended row current; with two existing lines, Add gives Count 3 and index
            // 2 is selected.
            objectInstance.Classifications.SetCurrentLine(objectInstance.Classifications.Count - 1);
            serializer.FillNew(objectInstance.Classifications, model);
            Update(objectInstance);
            // The reply is the newly added line as read from the bean after Update.
            return Ok(serializer.ToModel(objectInstance.Classifications));
        }

        /// <summary>
        /// Replaces a Classifications line, found by U_LineNum in the bean, with the posted model
        /// and updates the parent.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public IHttpActionResult PutItemDetailsClassifications([FromODataUri]string Code, [FromODataUri]int ClassificationsLineNum, ItemDetailsClassifications model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsClassifications)) as ProcessForceUdoChildBeanSerializer<ItemDetailsClassifications, IItemDetailsClassifications>;
            IItemDetailsClassifications row = objectInstance.Classifications.FirstOrDefault(item => ClassificationsLineNum == item.U_LineNum);
            // A missing line throws here, so the parent object is not updated.
            if (row == null)
                throw new NotFoundException("Classifications not found", "Classifications not found");
            serializer.Update(row, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Partially updates a Classifications line by merging the delta into a model read from the
        /// current row.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public IHttpActionResult PatchItemDetailsClassifications([FromODataUri]string Code, [FromODataUri]int ClassificationsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<ItemDetailsClassifications> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsClassifications)) as ProcessForceUdoChildBeanSerializer<ItemDetailsClassifications, IItemDetailsClassifications>;
            IItemDetailsClassifications row = objectInstance.Classifications.FirstOrDefault(item => ClassificationsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Classifications", "Classifications");
            var rowDto = serializer.ToModel(row);
            // Only properties present in the request are changed on the model before it is written
            // back.
            model.Patch(rowDto);
            serializer.Update(row, rowDto);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Deletes a Classifications line by U_LineNum, looking it up among the master bean's
        /// children.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public IHttpActionResult DeleteItemDetailsClassifications([FromODataUri]string Code, [FromODataUri]int ClassificationsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            
            // A child matches only when its U_LineNum equals the key and IsRowFilled is true; the
            // first such child is used.
            var child = (objectInstance.Classifications as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IItemDetailsClassifications).U_LineNum == ClassificationsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                // The child's position, not its line number, is what DelRowAtPos takes.
                int RowToDelete = (child as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Classifications.DelRowAtPos(RowToDelete);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(objectInstance);
            return Ok();
        }

        /// <summary>
        /// Lists the Properties lines through the whole-object model; EnableQuery applies URL
        /// options afterward.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Properties")]
        public IQueryable<ItemDetailsProperties> GetItemDetailsProperties([FromODataUri]string Code)
        {
            var objectInstance = GetObjectInstance(Code);
            return Serializer.ToModel(objectInstance).Properties.AsQueryable();
        }

        /// <summary>
        /// Returns the Properties line with the given U_LineNum, or throws NotFoundException when
        /// none has it.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public SingleResult<ItemDetailsProperties> GetItemDetailsProperties([FromODataUri]string Code,[FromODataUri]int PropertiesLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            var row = Serializer.ToModel(objectInstance).Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Properties", "Properties");
            return SingleResult.Create(new[] { row }.AsQueryable());
        }

        /// <summary>
        /// Adds a Properties line: append, select the last row, fill from the body, then Update on
        /// the parent.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Properties")]
        public IHttpActionResult PostItemDetailsProperties([FromODataUri]string Code, ItemDetailsProperties model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsProperties)) as ProcessForceUdoChildBeanSerializer<ItemDetailsProperties, IItemDetailsProperties>;
            objectInstance.Properties.Add();
            // The new row is the last one, so Count - 1 points at it; FillNew relies on this
            // selection.
            objectInstance.Properties.SetCurrentLine(objectInstance.Properties.Count - 1);
            serializer.FillNew(objectInstance.Properties, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(objectInstance.Properties));
        }

        /// <summary>
        /// Overwrites a Properties line found in the bean by U_LineNum with the posted model.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public IHttpActionResult PutItemDetailsProperties([FromODataUri]string Code, [FromODataUri]int PropertiesLineNum, ItemDetailsProperties model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsProperties)) as ProcessForceUdoChildBeanSerializer<ItemDetailsProperties, IItemDetailsProperties>;
            IItemDetailsProperties row = objectInstance.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Properties not found", "Properties not found");
            // The posted model is written as it arrives, with no merge against the row's current
            // values.
            serializer.Update(row, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Merges a partial Properties change into the current row: read to model, apply delta,
        /// write back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public IHttpActionResult PatchItemDetailsProperties([FromODataUri]string Code, [FromODataUri]int PropertiesLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<ItemDetailsProperties> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsProperties)) as ProcessForceUdoChildBeanSerializer<ItemDetailsProperties, IItemDetailsProperties>;
            IItemDetailsProperties row = objectInstance.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Properties", "Properties");
            var rowDto = serializer.ToModel(row);
            // A body that sets one property alters only that property on the model read from the
            // row.
            model.Patch(rowDto);
            serializer.Update(row, rowDto);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Removes a Properties line located among the master bean's filled children by U_LineNum.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public IHttpActionResult DeleteItemDetailsProperties([FromODataUri]string Code, [FromODataUri]int PropertiesLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            
            var child = (objectInstance.Properties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IItemDetailsProperties).U_LineNum == PropertiesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                // The row index for DelRowAtPos comes from the child's CurrentPosition.
                int RowToDelete = (child as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Properties.DelRowAtPos(RowToDelete);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(objectInstance);
            return Ok();
        }

        /// <summary>
        /// Lists the Groups lines; the returned IQueryable takes OData query options through
        /// EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Groups")]
        public IQueryable<ItemDetailsGroups> GetItemDetailsGroups([FromODataUri]string Code)
        {
            var objectInstance = GetObjectInstance(Code);
            return Serializer.ToModel(objectInstance).Groups.AsQueryable();
        }

        /// <summary>
        /// Reads one Groups line by matching U_LineNum in the model of the whole object.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Groups({GroupsLineNum})")]
        public SingleResult<ItemDetailsGroups> GetItemDetailsGroups([FromODataUri]string Code,[FromODataUri]int GroupsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            var row = Serializer.ToModel(objectInstance).Groups.FirstOrDefault(item => GroupsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Groups", "Groups");
            // The single row is returned through SingleResult so EnableQuery can shape it.
            return SingleResult.Create(new[] { row }.AsQueryable());
        }

        /// <summary>
        /// Appends a Groups line using the child serializer for IItemDetailsGroups, then updates
        /// the parent object.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Groups")]
        public IHttpActionResult PostItemDetailsGroups([FromODataUri]string Code, ItemDetailsGroups model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsGroups)) as ProcessForceUdoChildBeanSerializer<ItemDetailsGroups, IItemDetailsGroups>;
            objectInstance.Groups.Add();
            // Selecting the last row ties FillNew and the reply to the line Add just created.
            objectInstance.Groups.SetCurrentLine(objectInstance.Groups.Count - 1);
            serializer.FillNew(objectInstance.Groups, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(objectInstance.Groups));
        }

        /// <summary>
        /// Replaces a Groups line matched by U_LineNum; an unknown number throws before any write.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Groups({GroupsLineNum})")]
        public IHttpActionResult PutItemDetailsGroups([FromODataUri]string Code, [FromODataUri]int GroupsLineNum, ItemDetailsGroups model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsGroups)) as ProcessForceUdoChildBeanSerializer<ItemDetailsGroups, IItemDetailsGroups>;
            IItemDetailsGroups row = objectInstance.Groups.FirstOrDefault(item => GroupsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Groups not found", "Groups not found");
            serializer.Update(row, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Applies a DeepDelta to one Groups line: the current row is read into a model, patched,
        /// and written back whole.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Groups({GroupsLineNum})")]
        public IHttpActionResult PatchItemDetailsGroups([FromODataUri]string Code, [FromODataUri]int GroupsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<ItemDetailsGroups> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsGroups)) as ProcessForceUdoChildBeanSerializer<ItemDetailsGroups, IItemDetailsGroups>;
            IItemDetailsGroups row = objectInstance.Groups.FirstOrDefault(item => GroupsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Groups", "Groups");
            var rowDto = serializer.ToModel(row);
            model.Patch(rowDto);
            serializer.Update(row, rowDto);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Deletes a Groups line: the first filled child with the matching U_LineNum is removed at
        /// its position.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Groups({GroupsLineNum})")]
        public IHttpActionResult DeleteItemDetailsGroups([FromODataUri]string Code, [FromODataUri]int GroupsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            
            // Unfilled rows never match, even when their U_LineNum equals the key.
            var child = (objectInstance.Groups as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IItemDetailsGroups).U_LineNum == GroupsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                int RowToDelete = (child as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Groups.DelRowAtPos(RowToDelete);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(objectInstance);
            return Ok();
        }
        
        /// <summary>
        /// Lists the Phrases lines from the model of the whole object as an IQueryable for
        /// EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Phrases")]
        public IQueryable<ItemDetailsPhrases> GetItemDetailsPhrases([FromODataUri]string Code)
        {
            var objectInstance = GetObjectInstance(Code);
            return Serializer.ToModel(objectInstance).Phrases.AsQueryable();
        }

        /// <summary>
        /// Returns the Phrases line with the given U_LineNum; a missing line throws
        /// NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Phrases({PhrasesLineNum})")]
        public SingleResult<ItemDetailsPhrases> GetItemDetailsPhrases([FromODataUri]string Code,[FromODataUri]int PhrasesLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            var row = Serializer.ToModel(objectInstance).Phrases.FirstOrDefault(item => PhrasesLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Phrases", "Phrases");
            return SingleResult.Create(new[] { row }.AsQueryable());
        }

        /// <summary>
        /// Adds a Phrases line: append an empty row, make it current, fill it from the body, then
        /// Update.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Phrases")]
        public IHttpActionResult PostItemDetailsPhrases([FromODataUri]string Code, ItemDetailsPhrases model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsPhrases)) as ProcessForceUdoChildBeanSerializer<ItemDetailsPhrases, IItemDetailsPhrases>;
            objectInstance.Phrases.Add();
            // With no lines before Add, Count becomes 1 and index 0, the new row, is selected.
            objectInstance.Phrases.SetCurrentLine(objectInstance.Phrases.Count - 1);
            serializer.FillNew(objectInstance.Phrases, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(objectInstance.Phrases));
        }

        /// <summary>
        /// Replaces a Phrases line found in the bean by U_LineNum, then updates the parent and
        /// returns the row.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Phrases({PhrasesLineNum})")]
        public IHttpActionResult PutItemDetailsPhrases([FromODataUri]string Code, [FromODataUri]int PhrasesLineNum, ItemDetailsPhrases model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsPhrases)) as ProcessForceUdoChildBeanSerializer<ItemDetailsPhrases, IItemDetailsPhrases>;
            IItemDetailsPhrases row = objectInstance.Phrases.FirstOrDefault(item => PhrasesLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Phrases not found", "Phrases not found");
            serializer.Update(row, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Patches a Phrases line by applying only the sent properties to a model read from the
        /// row.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Phrases({PhrasesLineNum})")]
        public IHttpActionResult PatchItemDetailsPhrases([FromODataUri]string Code, [FromODataUri]int PhrasesLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<ItemDetailsPhrases> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsPhrases)) as ProcessForceUdoChildBeanSerializer<ItemDetailsPhrases, IItemDetailsPhrases>;
            IItemDetailsPhrases row = objectInstance.Phrases.FirstOrDefault(item => PhrasesLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Phrases", "Phrases");
            var rowDto = serializer.ToModel(row);
            model.Patch(rowDto);
            serializer.Update(row, rowDto);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Deletes the first filled Phrases child whose U_LineNum matches, by its row position.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Phrases({PhrasesLineNum})")]
        public IHttpActionResult DeleteItemDetailsPhrases([FromODataUri]string Code, [FromODataUri]int PhrasesLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            
            var child = (objectInstance.Phrases as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IItemDetailsPhrases).U_LineNum == PhrasesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                int RowToDelete = (child as IAdvancedUDOChildBean).CurrentPosition;
                // The position from CurrentPosition is used because DelRowAtPos deletes by index,
                // not by line number.
                objectInstance.Phrases.DelRowAtPos(RowToDelete);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(objectInstance);
            return Ok();
        }

        /// <summary>
        /// Lists the Texts lines; the model is built for the whole object and its Texts list is
        /// returned.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Texts")]
        public IQueryable<ItemDetailsTexts> GetItemDetailsTexts([FromODataUri]string Code)
        {
            var objectInstance = GetObjectInstance(Code);
            return Serializer.ToModel(objectInstance).Texts.AsQueryable();
        }

        /// <summary>
        /// Reads one Texts line by U_LineNum from the converted model.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Texts({TextsLineNum})")]
        public SingleResult<ItemDetailsTexts> GetItemDetailsTexts([FromODataUri]string Code,[FromODataUri]int TextsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            var row = Serializer.ToModel(objectInstance).Texts.FirstOrDefault(item => TextsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Texts", "Texts");
            return SingleResult.Create(new[] { row }.AsQueryable());
        }

        /// <summary>
        /// Appends a Texts line via the child serializer for IItemDetailsTexts and updates the
        /// parent object.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Texts")]
        public IHttpActionResult PostItemDetailsTexts([FromODataUri]string Code, ItemDetailsTexts model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsTexts)) as ProcessForceUdoChildBeanSerializer<ItemDetailsTexts, IItemDetailsTexts>;
            objectInstance.Texts.Add();
            // The last row is the one Add created, so it is made current before FillNew writes to
            // it.
            objectInstance.Texts.SetCurrentLine(objectInstance.Texts.Count - 1);
            serializer.FillNew(objectInstance.Texts, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(objectInstance.Texts));
        }

        /// <summary>
        /// Replaces a Texts line located in the bean by U_LineNum with the posted model.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Texts({TextsLineNum})")]
        public IHttpActionResult PutItemDetailsTexts([FromODataUri]string Code, [FromODataUri]int TextsLineNum, ItemDetailsTexts model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsTexts)) as ProcessForceUdoChildBeanSerializer<ItemDetailsTexts, IItemDetailsTexts>;
            IItemDetailsTexts row = objectInstance.Texts.FirstOrDefault(item => TextsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Texts not found", "Texts not found");
            serializer.Update(row, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Partially updates a Texts line: unsent fields keep the values read from the row before
        /// the delta is applied.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Texts({TextsLineNum})")]
        public IHttpActionResult PatchItemDetailsTexts([FromODataUri]string Code, [FromODataUri]int TextsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<ItemDetailsTexts> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsTexts)) as ProcessForceUdoChildBeanSerializer<ItemDetailsTexts, IItemDetailsTexts>;
            IItemDetailsTexts row = objectInstance.Texts.FirstOrDefault(item => TextsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Texts", "Texts");
            var rowDto = serializer.ToModel(row);
            model.Patch(rowDto);
            serializer.Update(row, rowDto);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Removes a Texts line found among the master bean's filled children by U_LineNum.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Texts({TextsLineNum})")]
        public IHttpActionResult DeleteItemDetailsTexts([FromODataUri]string Code, [FromODataUri]int TextsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            
            var child = (objectInstance.Texts as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IItemDetailsTexts).U_LineNum == TextsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                int RowToDelete = (child as IAdvancedUDOChildBean).CurrentPosition;
                // The row index comes from the matched child, since DelRowAtPos works by position.
                objectInstance.Texts.DelRowAtPos(RowToDelete);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(objectInstance);
            return Ok();
        }

        /// <summary>
        /// Lists the Origins lines through the model of the whole object for EnableQuery to query.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Origins")]
        public IQueryable<ItemDetailsOrigins> GetItemDetailsOrigins([FromODataUri]string Code)
        {
            var objectInstance = GetObjectInstance(Code);
            return Serializer.ToModel(objectInstance).Origins.AsQueryable();
        }

        /// <summary>
        /// Returns the Origins line whose U_LineNum equals the key, or throws NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Origins({OriginsLineNum})")]
        public SingleResult<ItemDetailsOrigins> GetItemDetailsOrigins([FromODataUri]string Code,[FromODataUri]int OriginsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            var row = Serializer.ToModel(objectInstance).Origins.FirstOrDefault(item => OriginsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Origins", "Origins");
            return SingleResult.Create(new[] { row }.AsQueryable());
        }

        /// <summary>
        /// Adds an Origins line: append, select the last row, fill from the body, Update, then
        /// return the new line.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Origins")]
        public IHttpActionResult PostItemDetailsOrigins([FromODataUri]string Code, ItemDetailsOrigins model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsOrigins)) as ProcessForceUdoChildBeanSerializer<ItemDetailsOrigins, IItemDetailsOrigins>;
            objectInstance.Origins.Add();
            objectInstance.Origins.SetCurrentLine(objectInstance.Origins.Count - 1);
            serializer.FillNew(objectInstance.Origins, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(objectInstance.Origins));
        }

        /// <summary>
        /// Overwrites an Origins line matched by U_LineNum in the live bean, so the change is on
        /// the object passed to Update.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Origins({OriginsLineNum})")]
        public IHttpActionResult PutItemDetailsOrigins([FromODataUri]string Code, [FromODataUri]int OriginsLineNum, ItemDetailsOrigins model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsOrigins)) as ProcessForceUdoChildBeanSerializer<ItemDetailsOrigins, IItemDetailsOrigins>;
            IItemDetailsOrigins row = objectInstance.Origins.FirstOrDefault(item => OriginsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Origins not found", "Origins not found");
            serializer.Update(row, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Merges a partial change into an Origins line read from the bean, then writes the merged
        /// model back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Origins({OriginsLineNum})")]
        public IHttpActionResult PatchItemDetailsOrigins([FromODataUri]string Code, [FromODataUri]int OriginsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<ItemDetailsOrigins> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsOrigins)) as ProcessForceUdoChildBeanSerializer<ItemDetailsOrigins, IItemDetailsOrigins>;
            IItemDetailsOrigins row = objectInstance.Origins.FirstOrDefault(item => OriginsLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("Origins", "Origins");
            var rowDto = serializer.ToModel(row);
            model.Patch(rowDto);
            serializer.Update(row, rowDto);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Deletes an Origins line: the first filled child with the matching U_LineNum is removed
        /// at its position.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Origins({OriginsLineNum})")]
        public IHttpActionResult DeleteItemDetailsOrigins([FromODataUri]string Code, [FromODataUri]int OriginsLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            
            var child = (objectInstance.Origins as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IItemDetailsOrigins).U_LineNum == OriginsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                int RowToDelete = (child as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Origins.DelRowAtPos(RowToDelete);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(objectInstance);
            return Ok();
        }

        /// <summary>
        /// Lists the InventoryLines lines, taken from the whole-object model and returned as an
        /// IQueryable.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/InventoryLines")]
        public IQueryable<ItemDetailsInventoryLines> GetItemDetailsInventoryLines([FromODataUri]string Code)
        {
            var objectInstance = GetObjectInstance(Code);
            return Serializer.ToModel(objectInstance).InventoryLines.AsQueryable();
        }

        /// <summary>
        /// Reads one InventoryLines line by U_LineNum; a number no line carries raises
        /// NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/InventoryLines({InventoryLinesLineNum})")]
        public SingleResult<ItemDetailsInventoryLines> GetItemDetailsInventoryLines([FromODataUri]string Code,[FromODataUri]int InventoryLinesLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            var row = Serializer.ToModel(objectInstance).InventoryLines.FirstOrDefault(item => InventoryLinesLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("InventoryLines", "InventoryLines");
            return SingleResult.Create(new[] { row }.AsQueryable());
        }

        /// <summary>
        /// Appends an InventoryLines line via the child serializer for IItemDetailsInventoryLines,
        /// then updates the parent object.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/InventoryLines")]
        public IHttpActionResult PostItemDetailsInventoryLines([FromODataUri]string Code, ItemDetailsInventoryLines model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsInventoryLines)) as ProcessForceUdoChildBeanSerializer<ItemDetailsInventoryLines, IItemDetailsInventoryLines>;
            objectInstance.InventoryLines.Add();
            // Count - 1 selects the row just added, so FillNew and the reply target it.
            objectInstance.InventoryLines.SetCurrentLine(objectInstance.InventoryLines.Count - 1);
            serializer.FillNew(objectInstance.InventoryLines, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(objectInstance.InventoryLines));
        }

        /// <summary>
        /// Replaces an InventoryLines line found in the bean by U_LineNum with the posted model.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/InventoryLines({InventoryLinesLineNum})")]
        public IHttpActionResult PutItemDetailsInventoryLines([FromODataUri]string Code, [FromODataUri]int InventoryLinesLineNum, ItemDetailsInventoryLines model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsInventoryLines)) as ProcessForceUdoChildBeanSerializer<ItemDetailsInventoryLines, IItemDetailsInventoryLines>;
            IItemDetailsInventoryLines row = objectInstance.InventoryLines.FirstOrDefault(item => InventoryLinesLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("InventoryLines not found", "InventoryLines not found");
            serializer.Update(row, model);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Patches an InventoryLines line: current values are read into a model, sent fields
        /// overwrite them, and the result is written back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/InventoryLines({InventoryLinesLineNum})")]
        public IHttpActionResult PatchItemDetailsInventoryLines([FromODataUri]string Code, [FromODataUri]int InventoryLinesLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<ItemDetailsInventoryLines> model)
        {
            var objectInstance = GetObjectInstance(Code);
            var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IItemDetailsInventoryLines)) as ProcessForceUdoChildBeanSerializer<ItemDetailsInventoryLines, IItemDetailsInventoryLines>;
            IItemDetailsInventoryLines row = objectInstance.InventoryLines.FirstOrDefault(item => InventoryLinesLineNum == item.U_LineNum);
            if (row == null)
                throw new NotFoundException("InventoryLines", "InventoryLines");
            var rowDto = serializer.ToModel(row);
            model.Patch(rowDto);
            serializer.Update(row, rowDto);
            Update(objectInstance);
            return Ok(serializer.ToModel(row));
        }

        /// <summary>
        /// Deletes an InventoryLines line, choosing the first filled child whose U_LineNum matches
        /// and removing it by position.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/InventoryLines({InventoryLinesLineNum})")]
        public IHttpActionResult DeleteItemDetailsInventoryLines([FromODataUri]string Code, [FromODataUri]int InventoryLinesLineNum)
        {
            var objectInstance = GetObjectInstance(Code);
            
            var child = (objectInstance.InventoryLines as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as IItemDetailsInventoryLines).U_LineNum == InventoryLinesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (child != null)
            {
                int RowToDelete = (child as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.InventoryLines.DelRowAtPos(RowToDelete);
            }
            else
                throw new NotFoundException("udo", "udo");
            // Update runs only after the delete succeeds; an unmatched number throws before
            // reaching it.
            Update(objectInstance);
            return Ok();
        }
        
    }
}
