/*
 * Exposes an Operation record and three of its child collections (properties, resources and
 * resource properties) as OData endpoints for reading, creating, replacing, patching and deleting
 * single child rows. Every action first gets the parent object for the route key through
 * GetObjectInstance, works on its child collection, and for writes hands the whole modified parent
 * to Update, so a child change is never written on its own. Reads go through the entity
 * serializer's model of the full parent; writes go through a child-bean serializer fetched from
 * ISerializerHandler by the child interface type. Child rows are addressed by their U_LineNum
 * value, not by their position in the collection.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Routes combine this prefix with each action's template, so a URL such as
    /// Operation('OP1')/OperationResources(2)/OperationResourceProperties(5) binds Code to OP1 and
    /// the two line numbers to 2 and 5.
    /// </summary>
    [ODataRoutePrefix("Operation")]
    public class OperationController : ProcessForceODataController<Operation, IOperation, string>
    {
        #region Overrides

        /// <summary>
        /// These overrides give the generic base controller the table, key field, object type and
        /// UDO version for this entity; the string key type in the base generic matches the Code
        /// segment in every route below.
        /// </summary>
        protected override string TableName => "@CT_PF_OOPR";
        protected override string KeyName => "Code";
        protected override string ObjectType => "Operation";
        protected override eUDOVersion UDOVersion => eUDOVersion.VERSION_3_x;

        #endregion Overrides

        #region Action methods

        #region OperationProperties

        /// <summary>
        /// EnableQuery applies the client's OData query options to the returned IQueryable after
        /// the action runs, with $expand limited to 10 nested levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/OperationProperties")]
        public IQueryable<OperationProperties> GetOperationProperties([FromODataUri] string Code)
        {
            // The whole parent is turned into a model and only its OperationProperties list is
            // returned, so filtering happens in memory on that list.
            var instance = GetObjectInstance(Code);
            // The cast uses as, so Serializer must be an EntitySerializer<Operation, IOperation>;
            // any other type gives null and the ToModel call fails with a null reference.
            var OperationPropertiescs = (Serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<Operation, IOperation>)
                .ToModel(instance);

            return OperationPropertiescs.OperationProperties.AsQueryable();
        }

        /// <summary>
        /// Single-row read: same serialization as the list read, then a search by line number
        /// instead of by index.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/OperationProperties({OperationPropertiesLineNum})")]
        public SingleResult<OperationProperties> GetOperationProperties([FromODataUri] string Code, [FromODataUri] int OperationPropertiesLineNum)
        {
            var instance = GetObjectInstance(Code);

            // FirstOrDefault takes the first row whose U_LineNum equals the route value, so if two
            // rows shared a line number only the first could be read here.
            var model = (Serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<Operation, IOperation>)
                 .ToModel(instance).OperationProperties.FirstOrDefault(item => OperationPropertiesLineNum == item.U_LineNum);

            // A missing line number becomes a NotFoundException rather than an empty result.
            if (model == null)
            {
                throw new NotFoundException("OperationProperties", "OperationProperties");
            }

            // The single model is wrapped in a one-item queryable so SingleResult can still honour
            // $select and $expand from EnableQuery.
            return SingleResult.Create(new List<OperationProperties>() { model }.AsQueryable());
        }

        /// <summary>
        /// Creates a new properties row on the parent; any line number in the body is left to the
        /// child serializer's FillNew.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/OperationProperties")]
        public IHttpActionResult PostOperationProperties([FromODataUri] string Code, OperationProperties model)
        {
            var instance = GetObjectInstance(Code);

            // The child serializer is looked up by the child interface type and cast with as, so
            // the handler must register a ProcessForceUdoChildBeanSerializer for
            // IOperationProperties.
            var udoChildSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().
                Get(typeof(IOperationProperties)) as ProcessForceUdoChildBeanSerializer<OperationProperties, IOperationProperties>;

            // Add appends an empty row, and SetCurrentLine(Count - 1) selects it; with 3 existing
            // rows Count becomes 4 and line index 3 is selected, so FillNew writes into the new
            // row and not into whichever row was current before.
            instance.OperationProperties.Add();
            instance.OperationProperties.SetCurrentLine(instance.OperationProperties.Count - 1);
            udoChildSerializer.FillNew(instance.OperationProperties, model);

            // The new row exists only on the in-memory parent until Update receives the whole
            // instance.
            Update(instance);

            // The collection's current line is still the new row, so ToModel here serializes the
            // row just created, including any values filled in during Update.
            return Ok(udoChildSerializer.ToModel(instance.OperationProperties));
        }

        /// <summary>
        /// Full replacement of one properties row: the body is applied through the child
        /// serializer's Update, not merged with the stored values.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/OperationProperties({OperationPropertiesLineNum})")]
        public IHttpActionResult PutOperationProperties([FromODataUri] string Code,
                                                    [FromODataUri] int OperationPropertiesLineNum, OperationProperties model)
        {
            var instance = GetObjectInstance(Code);
            var udoChildSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().
                Get(typeof(IOperationProperties)) as ProcessForceUdoChildBeanSerializer<OperationProperties, IOperationProperties>;

            // Unlike the reads, this searches the live child collection rather than a serialized
            // model, so the matched item is the row the serializer will change.
            var OperationPropertiesToUpdate = instance.OperationProperties.FirstOrDefault(item => OperationPropertiesLineNum == item.U_LineNum);

            if (OperationPropertiesToUpdate == null)
                throw new NotFoundException("OperationProperties not found", "OperationProperties not found");

            // The row is changed in place on the parent first, and only then is the parent passed
            // to Update; reversing these two calls would write the old values.
            udoChildSerializer.Update(OperationPropertiesToUpdate, model);
            Update(instance);
            return Ok(udoChildSerializer.ToModel(OperationPropertiesToUpdate));
        }

        /// <summary>
        /// Partial update: only the fields present in the DeepDelta change, the rest keep their
        /// stored values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/OperationProperties({OperationPropertiesLineNum})")]
        public IHttpActionResult PatchOperationProperties([FromODataUri] string Code, [FromODataUri] int OperationPropertiesLineNum,
                    DeepDelta<OperationProperties> model)
        {
            var instance = GetObjectInstance(Code);
            var udoChildSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().
                Get(typeof(IOperationProperties)) as ProcessForceUdoChildBeanSerializer<OperationProperties, IOperationProperties>;

            var OperationPropertiesToUpdate = instance.OperationProperties.FirstOrDefault(item => OperationPropertiesLineNum == item.U_LineNum);

            if (OperationPropertiesToUpdate == null)
                throw new NotFoundException("OperationProperties", "OperationProperties");

            // The current row is serialized first so the delta has a complete model to be applied
            // to.
            var serializedOperationProperties = udoChildSerializer.ToModel(OperationPropertiesToUpdate);

            // Patch copies only the changed fields onto the model; for a row with fields A=1 and
            // B=2 and a delta setting only B=5, the model becomes A=1, B=5.
            model.Patch(serializedOperationProperties);

            // The merged model then goes through the same Update path as a PUT, so unchanged
            // fields are written back with their old values.
            udoChildSerializer.Update(OperationPropertiesToUpdate, serializedOperationProperties);
            Update(instance);
            return Ok(udoChildSerializer.ToModel(OperationPropertiesToUpdate));
        }

        /// <summary>
        /// Deletes one properties row by line number and returns an empty 200 response.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/OperationProperties({OperationPropertiesLineNum})")]
        public IHttpActionResult DeleteOperationProperties([FromODataUri] string Code, [FromODataUri] int OperationPropertiesLineNum)
        {
            var instance = GetObjectInstance(Code);

            // The search runs over the master bean's Childs list and keeps only rows that match
            // the line number and report IsRowFilled, so an empty row with a matching number is
            // not chosen.
            var toRemove = (instance.OperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
                (childBean as IOperationProperties).U_LineNum == OperationPropertiesLineNum &&
                (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (toRemove != null)
            {
                // The found bean's CurrentPosition gives its index in the collection, which
                // DelRowAtPos needs because deletion is by position, not by line number.
                var pos = (toRemove as IAdvancedUDOChildBean).CurrentPosition;
                instance.OperationProperties.DelRowAtPos(pos);
            }
            else
            {
                // Nothing is deleted and Update is not called when no filled row matches.
                throw new NotFoundException("udo", "udo");
            }

            // The removal reaches the stored record only through this Update of the parent.
            this.Update(instance);

            return Ok();
        }

        #endregion OperationProperties

        #region OperationResources

        /// <summary>
        /// Lists the resource rows of the operation from the serialized parent, with OData query
        /// options applied on top.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/OperationResources")]
        public IQueryable<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation.OperationResources> GetOperationResources([FromODataUri] string Code)
        {
            var instance = GetObjectInstance(Code);
            var OperationResourcess = (Serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<Operation, IOperation>)
                .ToModel(instance);

            return OperationResourcess.OperationResources.AsQueryable();
        }

        /// <summary>
        /// Reads one resource row by line number; a missing number gives a NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/OperationResources({OperationResourcesLineNum})")]
        public SingleResult<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation.OperationResources> GetOperationResources([FromODataUri] string Code, [FromODataUri] int OperationResourcesLineNum)
        {
            var instance = GetObjectInstance(Code);

            var model = (Serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<Operation, IOperation>)
                 .ToModel(instance).OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);

            if (model == null)
            {
                throw new NotFoundException("OperationResources", "OperationResources");
            }

            return SingleResult.Create(new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation.OperationResources>() { model }.AsQueryable());
        }

        /// <summary>
        /// Creates a resource row on the parent using the same add, select and fill sequence as
        /// PostOperationProperties.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/OperationResources")]
        public IHttpActionResult PostOperationResources([FromODataUri] string Code, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation.OperationResources model)
        {
            var instance = GetObjectInstance(Code);

            var udoChildSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().
                Get(typeof(IOperationResources)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation.OperationResources, IOperationResources>;

            // Add followed by SetCurrentLine(Count - 1) makes the new, last row current so FillNew
            // and the later ToModel both act on it.
            instance.OperationResources.Add();
            instance.OperationResources.SetCurrentLine(instance.OperationResources.Count - 1);
            udoChildSerializer.FillNew(instance.OperationResources, model);

            Update(instance);

            return Ok(udoChildSerializer.ToModel(instance.OperationResources));
        }

        /// <summary>
        /// Replaces one resource row in place, found by U_LineNum in the live collection, then
        /// writes the parent.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/OperationResources({OperationResourcesLineNum})")]
        public IHttpActionResult PutOperationResources([FromODataUri] string Code,
                                                    [FromODataUri] int OperationResourcesLineNum, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation.OperationResources model)
        {
            var instance = GetObjectInstance(Code);
            var udoChildSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().
                Get(typeof(IOperationResources)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation.OperationResources, IOperationResources>;

            var OperationResourcesToUpdate = instance.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);

            if (OperationResourcesToUpdate == null)
                throw new NotFoundException("OperationResources not found", "OperationResources not found");

            udoChildSerializer.Update(OperationResourcesToUpdate, model);
            Update(instance);
            return Ok(udoChildSerializer.ToModel(OperationResourcesToUpdate));
        }

        /// <summary>
        /// Partial update of a resource row: serialize, apply the delta, write back, then update
        /// the parent.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/OperationResources({OperationResourcesLineNum})")]
        public IHttpActionResult PatchOperationResources([FromODataUri] string Code, [FromODataUri] int OperationResourcesLineNum,
                    DeepDelta<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation.OperationResources> model)
        {
            var instance = GetObjectInstance(Code);
            var udoChildSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().
                Get(typeof(IOperationResources)) as ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation.OperationResources, IOperationResources>;

            var OperationResourcesToUpdate = instance.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);

            if (OperationResourcesToUpdate == null)
                throw new NotFoundException("OperationResources", "OperationResources");

            // Without this snapshot the delta would be applied to an empty model and fields
            // missing from the request would be cleared.
            var serializedOperationResources = udoChildSerializer.ToModel(OperationResourcesToUpdate);

            model.Patch(serializedOperationResources);

            udoChildSerializer.Update(OperationResourcesToUpdate, serializedOperationResources);
            Update(instance);
            return Ok(udoChildSerializer.ToModel(OperationResourcesToUpdate));
        }

        /// <summary>
        /// Deletes a resource row; only the resource row itself is removed here.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/OperationResources({OperationResourcesLineNum})")]
        public IHttpActionResult DeleteOperationResources([FromODataUri] string Code, [FromODataUri] int OperationResourcesLineNum)
        {
            var instance = GetObjectInstance(Code);

            // Same filled-row search as the properties delete, matching on line number over the
            // master bean's Childs.
            var toRemove = (instance.OperationResources as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
                (childBean as IOperationResources).U_LineNum == OperationResourcesLineNum &&
                (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (toRemove != null)
            {
                var pos = (toRemove as IAdvancedUDOChildBean).CurrentPosition;
                instance.OperationResources.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            this.Update(instance);

            return Ok();
        }

        #endregion OperationResources

        #region OperationResourceProperties

        /// <summary>
        /// Lists the properties of one resource; the resource is found by its line number in the
        /// serialized parent, and its nested OperationResourceProperties list is returned.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties")]
        public IQueryable<OperationResourceProperties> GetOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationResourcesLineNum)
        {
            var instance = GetObjectInstance(Code);

            var OperationResourcess = (Serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<Operation, IOperation>).ToModel(instance);
            // The route's first line number picks the resource; if none matches, the request ends
            // with NotFoundException before any properties are read.
            var OperationResources = OperationResourcess.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);

            if (OperationResources == null)
            {
                throw new NotFoundException("OperationResources", "OperationResources");
            }

            // The list comes from the nested model, so it holds only the properties the serializer
            // attached to this resource.
            return OperationResources.OperationResourceProperties.AsQueryable();
        }

        /// <summary>
        /// Reads one property of one resource, checking the resource first and then the property
        /// line number within it.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties({OperationResourcePropertiesLineNum})")]
        public SingleResult<OperationResourceProperties> GetOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationResourcesLineNum, [FromODataUri] int OperationResourcePropertiesLineNum)
        {
            var instance = GetObjectInstance(Code);

            var OperationResourcess = (Serializer as CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.EntitySerializer<Operation, IOperation>).ToModel(instance);
            var OperationResources = OperationResourcess.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);

            if (OperationResources == null)
            {
                throw new NotFoundException("OperationResources", "OperationResources");
            }

            // The line number is searched only in the chosen resource's nested list, so equal
            // numbers under other resources are not matched.
            var model = OperationResources.OperationResourceProperties.FirstOrDefault(item => OperationResourcePropertiesLineNum == item.U_LineNum);

            if (model == null)
            {
                throw new NotFoundException("OperationResourceProperties", "OperationResourceProperties");
            }

            return SingleResult.Create(new List<OperationResourceProperties>() { model }.AsQueryable());
        }

        /// <summary>
        /// Adds a property under an existing resource; the link to the resource is made by copying
        /// its two code fields onto the new row.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties")]
        public IHttpActionResult PostOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationResourcesLineNum, OperationResourceProperties model)
        {
            var instance = GetObjectInstance(Code);

            var udoChildSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().
                Get(typeof(IOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<OperationResourceProperties, IOperationResourceProperties>;

            // The resource is looked up in the live collection so its U_OprRscCode and U_OprCode
            // can be copied.
            var OperationResources = instance.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);
            if (OperationResources == null) { throw new NotFoundException("OperationResources", "OperationResources"); }
            // Properties live in one flat collection on the parent, so the new row is appended
            // there and selected with SetCurrentLine before it is filled.
            instance.OperationResourceProperties.Add();
            instance.OperationResourceProperties.SetCurrentLine(instance.OperationResourceProperties.Count - 1);
            // These two assignments tie the row to the resource and come before FillNew; a code
            // sent in the body could still change them when FillNew runs.
            instance.OperationResourceProperties.U_OprRscCode = OperationResources.U_OprRscCode;
            instance.OperationResourceProperties.U_OprCode = OperationResources.U_OprCode;
            udoChildSerializer.FillNew(instance.OperationResourceProperties, model);

            Update(instance);

            return Ok(udoChildSerializer.ToModel(instance.OperationResourceProperties));
        }

        /// <summary>
        /// Replaces one resource property; the resource must exist and the property must carry both
        /// of its codes.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties({OperationResourcePropertiesLineNum})")]
        public IHttpActionResult PutOperationResourceProperties([FromODataUri] string Code,
                                                    [FromODataUri] int OperationResourcesLineNum,
                                                    [FromODataUri] int OperationResourcePropertiesLineNum, OperationResourceProperties model)
        {
            var instance = GetObjectInstance(Code);
            var udoChildSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().
                Get(typeof(IOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<OperationResourceProperties, IOperationResourceProperties>;

            var OperationResources = instance.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);
            if (OperationResources == null)
                throw new NotFoundException("OperationResources not found", "OperationResources not found");

            var OperationResourcePropertiesToUpdate = instance.OperationResourceProperties
                .FirstOrDefault(item => OperationResourcePropertiesLineNum == (item as IOperationResourceProperties).U_LineNum &&
                OperationResources.U_OprRscCode == item.U_OprRscCode && OperationResources.U_OprCode == item.U_OprCode);

            if (OperationResourcePropertiesToUpdate == null)
                throw new NotFoundException("OperationResourceProperties not found", "OperationResourceProperties not found");

            udoChildSerializer.Update(OperationResourcePropertiesToUpdate, model);
            Update(instance);
            return Ok(udoChildSerializer.ToModel(OperationResourcePropertiesToUpdate));
        }

        /// <summary>
        /// Partial update of one resource property using the same serialize, patch and update
        /// sequence as the other PATCH actions.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties({OperationResourcePropertiesLineNum})")]
        public IHttpActionResult PatchOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationResourcesLineNum, [FromODataUri] int OperationResourcePropertiesLineNum,
                    DeepDelta<OperationResourceProperties> model)
        {
            var instance = GetObjectInstance(Code);
            var udoChildSerializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().
                Get(typeof(IOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<OperationResourceProperties, IOperationResourceProperties>;

            var OperationResources = instance.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);
            if (OperationResources == null) { throw new NotFoundException("OperationResources", "OperationResources"); }

            // Same three-part match as the PUT, so a line number belonging to a different resource
            // gives NotFoundException.
            var OperationResourcePropertiesToUpdate = instance.OperationResourceProperties.FirstOrDefault(item => OperationResourcePropertiesLineNum == (item as IOperationResourceProperties).U_LineNum &&
                OperationResources.U_OprRscCode == item.U_OprRscCode && OperationResources.U_OprCode == item.U_OprCode);
            if (OperationResourcePropertiesToUpdate == null) { throw new NotFoundException("OperationResourceProperties", "OperationResourceProperties"); }

            var serializedOperationResourceProperties = udoChildSerializer.ToModel(OperationResourcePropertiesToUpdate);

            model.Patch(serializedOperationResourceProperties);

            udoChildSerializer.Update(OperationResourcePropertiesToUpdate, serializedOperationResourceProperties);
            Update(instance);
            return Ok(udoChildSerializer.ToModel(OperationResourcePropertiesToUpdate));
        }

        /// <summary>
        /// Deletes one property of one resource, first checking that the resource line exists.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties({OperationResourcePropertiesLineNum})")]
        public IHttpActionResult DeleteOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationResourcesLineNum, [FromODataUri] int OperationResourcePropertiesLineNum)
        {
            var instance = GetObjectInstance(Code);

            // The resource line supplies the two codes that identify its properties.
            var OperationResources = instance.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);
            if (OperationResources == null) { throw new NotFoundException("OperationResources", "OperationResources"); }

            // A row is removed only if it is filled and matches both codes and the line number, so
            // properties of other resources with the same line number are left alone.
            var toRemove = (instance.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
                (childBean as IOperationResourceProperties).U_OprRscCode == OperationResources.U_OprRscCode &&
                (childBean as IOperationResourceProperties).U_OprCode == OperationResources.U_OprCode && (childBean as IOperationResourceProperties).U_LineNum == OperationResourcePropertiesLineNum &&
                (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());

            if (toRemove != null)
            {
                var pos = (toRemove as IAdvancedUDOChildBean).CurrentPosition;
                instance.OperationResourceProperties.DelRowAtPos(pos);
            }
            else
            {
                // This branch is reached when the resource exists but no filled property row
                // matches.
                throw new NotFoundException("OperationResources", "OperationResources");
            }

            // As in the other deletes, the parent is updated only after a row was actually
            // removed.
            this.Update(instance);

            return Ok();
        }

        #endregion OperationResourceProperties

        #endregion Action methods
    }
}
