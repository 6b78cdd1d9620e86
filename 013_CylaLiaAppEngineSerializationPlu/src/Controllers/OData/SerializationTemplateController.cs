/*
 * Serves OData routes for serialization templates keyed by Code, plus nested routes that read and
 * edit the template's Attributes and Pools child rows. The overridden properties hand the base
 * batch controller its table, key field, object type and UDO version. Each child action first
 * loads the parent instance with GetObjectInstance and locates rows by U_LineNum. Reads project
 * the parent through the entity serializer. Writes change the child bean with a serializer fetched
 * from ISerializerHandler, then call Update on the whole parent so the change is saved with it.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
    using CylaLia.Serialization.Objects.SerializationTemplate;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.Core2.Beans;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using SerializationTemplate = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate.SerializationTemplate;

    /// <summary>
    /// The generic arguments are the REST model, the bean interface it maps to, and the type of the
    /// Code key.
    /// </summary>
    [ODataRoutePrefix("SerializationTemplate")]
    public class SerializationTemplateController : CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.AppEngineCore2ODataBatchController<SerializationTemplate, ISerializationTemplate, string>
    {
        protected override string TableName
        {
            get
            {
                return "@CT_SR_OSTM";
            }
        }

        /// <summary>
        /// "Code" matches the {Code} segment that every child route below uses to pick the parent.
        /// </summary>
        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }

        protected override string ObjectType
        {
            get
            {
                return "CT_SR_Template";
            }
        }

        /// <summary>
        /// Fixed to UDO1_0.
        /// </summary>
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion
        {
            get
            {
                return CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.UDO1_0;
            }
        }


        #region SerializationTemplateAttribute

        /// <summary>
        /// Converts the whole parent to its model and returns only Attributes as IQueryable, so
        /// EnableQuery can apply $filter, $select and $expand (nested up to 10 levels) in memory.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Attributes")]
        public IQueryable<SerializationTemplateAttribute> GetSerializationTemplateAttribute([FromODataUri] string Code)
        {
            var oObjectInstance = GetObjectInstance(Code);
            // A direct cast, so it throws InvalidCastException if the inherited Serializer is of
            // another type.
            return (
                (EntitySerializer<SerializationTemplate, ISerializationTemplate>)Serializer
                ).ToModel(oObjectInstance).Attributes.AsQueryable();
        }

        /// <summary>
        /// The key is U_LineNum, not the list index, so Attributes(3) returns the row whose
        /// U_LineNum is 3 even when that row is first in the list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Attributes({AttributesLineNum})")]
        public SingleResult<SerializationTemplateAttribute> GetSerializationTemplateAttribute([FromODataUri] string Code, [FromODataUri] int AttributesLineNum)
        {
            var oObjectInstance = GetObjectInstance(Code);
            var data = ((EntitySerializer<SerializationTemplate, ISerializationTemplate>)Serializer).ToModel(oObjectInstance).Attributes
                .FirstOrDefault(item => AttributesLineNum == item.U_LineNum);
            // A missing line raises NotFoundException instead of returning an empty SingleResult.
            if (data is null)
            {
                throw new NotFoundException("Attributes", "Attributes");
            }
            // A one-item queryable is wrapped so EnableQuery can still apply query options to a
            // single entity.
            return SingleResult.Create(new System.Collections.Generic.List<SerializationTemplateAttribute>() { data }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Attributes")]
        public IHttpActionResult PostSerializationTemplateAttribute([FromODataUri] string Code, SerializationTemplateAttribute model)
        {
            var oObjectInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISerializationTemplateAttribute)) as UdoChildBeanSerializer<SerializationTemplateAttribute, ISerializationTemplateAttribute>;
            // Add creates the row and SetCurrentLine moves to it, so FillNew writes into the new
            // row; with two existing rows, Count becomes 3 and the current line is index 2.
            oObjectInstance.Attributes.Add();
            oObjectInstance.Attributes.SetCurrentLine(oObjectInstance.Attributes.Count - 1);
            serializer.FillNew(oObjectInstance.Attributes, model);
            // Persists the parent, which carries the newly added child row.
            Update(oObjectInstance);
            // The response is built from the Attributes bean itself rather than from a row looked
            // up by line number.
            return Ok(serializer.ToModel(oObjectInstance.Attributes));
        }

        /// <summary>
        /// A full replace: serializer.Update copies the whole incoming model onto the stored row
        /// matched by U_LineNum.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Attributes({AttributesLineNum})")]
        public IHttpActionResult PutSerializationTemplateAttribute([FromODataUri] string Code, [FromODataUri] int AttributesLineNum, SerializationTemplateAttribute model)
        {
            var oObjectInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISerializationTemplateAttribute)) as UdoChildBeanSerializer<SerializationTemplateAttribute, ISerializationTemplateAttribute>;

            // Enumerating the Attributes bean yields its rows; each is viewed as IUDOChildBean to
            // read U_LineNum.
            var dataToPatch = oObjectInstance.Attributes.FirstOrDefault(item => AttributesLineNum == (item as IUDOChildBean).U_LineNum);

            if (dataToPatch is null)
            {
                throw new NotFoundException("Attributes not found", "Attributes not found");
            }
            serializer.Update(dataToPatch, model);
            Update(oObjectInstance);
            return Ok(serializer.ToModel(dataToPatch));
        }

        /// <summary>
        /// Unlike PUT, only properties set in the DeepDelta change, and the others keep their
        /// stored values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Attributes({AttributesLineNum})")]
        public IHttpActionResult PatchSerializationTemplateAttribute([FromODataUri] string Code, [FromODataUri] int AttributesLineNum, DeepDelta<SerializationTemplateAttribute> model)
        {
            var oObjectInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISerializationTemplateAttribute)) as UdoChildBeanSerializer<SerializationTemplateAttribute, ISerializationTemplateAttribute>;

            var dataToPatch = oObjectInstance.Attributes.FirstOrDefault(item => AttributesLineNum == (item as IUDOChildBean).U_LineNum);

            if (dataToPatch is null)
            {
                throw new NotFoundException("Attributes", "Attributes");
            }
            // The stored row is turned into a model, patched in memory, then written back, in that
            // order. Skipping the first step would lose the unchanged fields.
            var master = serializer.ToModel(dataToPatch);
            model.Patch(master);
            serializer.Update(dataToPatch, master);
            Update(oObjectInstance);
            return Ok(serializer.ToModel(dataToPatch));
        }

        /// <summary>
        /// A miss throws before Update, so nothing is saved when the line is absent.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Attributes({AttributesLineNum})")]
        public IHttpActionResult DeleteSerializationTemplateAttribute([FromODataUri] string Code, [FromODataUri] int AttributesLineNum)
        {
            var oObjectInstance = GetObjectInstance(Code);
            // The search goes through the parent's Childs rather than the Attributes bean. It also
            // requires IsRowFilled, so a row that matches on U_LineNum but is not filled is passed
            // over.
            var udo = (oObjectInstance.Attributes as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ISerializationTemplateAttribute).U_LineNum == AttributesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (udo != null)
            {
                // The matched child's CurrentPosition is the position passed to DelRowAtPos.
                int pos = (udo as IAdvancedUDOChildBean).CurrentPosition;
                oObjectInstance.Attributes.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Saves the parent after the row removal.
            Update(oObjectInstance);
            return Ok();
        }

        #endregion

        #region SerializationTemplatePool

        /// <summary>
        /// The Pools endpoints follow the Attributes ones above, with the Pools collection, the
        /// ISerializationTemplatePool interfaces and the Pools route segment in their place.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Pools")]
        public IQueryable<SerializationTemplatePool> GetSerializationTemplatePool([FromODataUri] string Code)
        {
            var oObjectInstance = GetObjectInstance(Code);
            return (
                (EntitySerializer<SerializationTemplate, ISerializationTemplate>)Serializer
                ).ToModel(oObjectInstance).Pools.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Pools({PoolsLineNum})")]
        public SingleResult<SerializationTemplatePool> GetSerializationTemplatePool([FromODataUri] string Code, [FromODataUri] int PoolsLineNum)
        {
            var oObjectInstance = GetObjectInstance(Code);
            // Matches on U_LineNum in the converted model, so Pools(5) finds the row with line
            // number 5, wherever it sits in the list.
            var data = ((EntitySerializer<SerializationTemplate, ISerializationTemplate>)Serializer).ToModel(oObjectInstance).Pools
                .FirstOrDefault(item => PoolsLineNum == item.U_LineNum);
            if (data is null)
            {
                throw new NotFoundException("Pools", "Pools");
            }
            return SingleResult.Create(new System.Collections.Generic.List<SerializationTemplatePool>() { data }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Pools")]
        public IHttpActionResult PostSerializationTemplatePool([FromODataUri] string Code, SerializationTemplatePool model)
        {
            var oObjectInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISerializationTemplatePool)) as UdoChildBeanSerializer<SerializationTemplatePool, ISerializationTemplatePool>;
            // The new row is selected before FillNew so the model's values land in it and not in
            // an existing row.
            oObjectInstance.Pools.Add();
            oObjectInstance.Pools.SetCurrentLine(oObjectInstance.Pools.Count - 1);
            serializer.FillNew(oObjectInstance.Pools, model);
            Update(oObjectInstance);
            return Ok(serializer.ToModel(oObjectInstance.Pools));
        }

        [HttpPut]
        [ODataRoute("({Code})/Pools({PoolsLineNum})")]
        public IHttpActionResult PutSerializationTemplatePool([FromODataUri] string Code, [FromODataUri] int PoolsLineNum, SerializationTemplatePool model)
        {
            var oObjectInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISerializationTemplatePool)) as UdoChildBeanSerializer<SerializationTemplatePool, ISerializationTemplatePool>;

            // Matching is on U_LineNum read through IUDOChildBean, as in the Attributes PUT.
            var dataToPatch = oObjectInstance.Pools.FirstOrDefault(item => PoolsLineNum == (item as IUDOChildBean).U_LineNum);

            if (dataToPatch is null)
            {
                throw new NotFoundException("Pools not found", "Pools not found");
            }
            // Overwrites the row with the full model, so fields absent from the request body take
            // the model's values rather than keeping stored ones.
            serializer.Update(dataToPatch, model);
            Update(oObjectInstance);
            return Ok(serializer.ToModel(dataToPatch));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Pools({PoolsLineNum})")]
        public IHttpActionResult PatchSerializationTemplatePool([FromODataUri] string Code, [FromODataUri] int PoolsLineNum, DeepDelta<SerializationTemplatePool> model)
        {
            var oObjectInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISerializationTemplatePool)) as UdoChildBeanSerializer<SerializationTemplatePool, ISerializationTemplatePool>;

            var dataToPatch = oObjectInstance.Pools.FirstOrDefault(item => PoolsLineNum == (item as IUDOChildBean).U_LineNum);

            if (dataToPatch is null)
            {
                throw new NotFoundException("Pools", "Pools");
            }
            // Reads the current row, applies the delta, then writes the merged model back before
            // saving the parent.
            var master = serializer.ToModel(dataToPatch);
            model.Patch(master);
            serializer.Update(dataToPatch, master);
            Update(oObjectInstance);
            return Ok(serializer.ToModel(dataToPatch));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Pools({PoolsLineNum})")]
        public IHttpActionResult DeleteSerializationTemplatePool([FromODataUri] string Code, [FromODataUri] int PoolsLineNum)
        {
            var oObjectInstance = GetObjectInstance(Code);
            // The row must match PoolsLineNum and be filled. Its CurrentPosition then supplies the
            // position for DelRowAtPos.
            var udo = (oObjectInstance.Pools as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ISerializationTemplatePool).U_LineNum == PoolsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (udo != null)
            {
                int pos = (udo as IAdvancedUDOChildBean).CurrentPosition;
                oObjectInstance.Pools.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Reached only after a successful removal, because a missing row throws first.
            Update(oObjectInstance);
            return Ok();
        }

        #endregion
    }
}
