/*
 * Exposes the ItemPropertyGroup user-defined object over OData, with extra routes that read, add,
 * replace, patch and delete single rows of its Subgroups child collection. Every row action first
 * loads the parent through GetObjectInstance by its Code, changes the Subgroups rows on that
 * instance, and then passes the whole parent to Update. Rows are identified by their U_LineNum
 * value, not by their position in the collection. The model conversions go through the
 * controller's Serializer for the parent and a child serializer fetched from ISerializerHandler
 * for single rows.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.ItemPropertyGroup;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyGroup;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;

    /// <summary>
    /// Nested routes below are appended to this prefix, so a row address reads as
    /// ItemPropertyGroup('A')/Subgroups(3).
    /// </summary>
    [ODataRoutePrefix("ItemPropertyGroup")]
    public class ItemPropertyGroupController : ProcessForceODataController<ItemPropertyGroup, IItemPropertyGroup, string>
    {
        /// <summary>
        /// Name of the table that backs this object, handed to the generic base controller.
        /// </summary>
        protected override string TableName
        {
            get { return "@CT_PF_OIPG"; }
        }

        /// <summary>
        /// The string key type in the base class generic arguments is this Code field.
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
            get { return "ItemPropertyGroup"; }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Parent; }
        }

        #region Items special

        /// <summary>
        /// EnableQuery applies the client's OData query options to the returned IQueryable, with
        /// expansions nested up to 10 levels.
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Subgroups")]
        public IQueryable<ItemPropertyGroupSubgroups> GetItemPropertyGroupSubgroups([FromODataUri]string Code)
        {
           
            var instance = GetObjectInstance(Code);

            // The whole parent is converted to its model and only the Subgroups list of that model
            // is returned.
            return ((EntitySerializer<ItemPropertyGroup, IItemPropertyGroup>)Serializer).ToModel(instance).Subgroups.AsQueryable();
        }

        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Subgroups({SubgroupsLineNum})")]
        public SingleResult<ItemPropertyGroupSubgroups> GetItemPropertyGroupSubgroups([FromODataUri]string Code, [FromODataUri]int SubgroupsLineNum)
        {
            
            var instance = GetObjectInstance(Code);
            // A row is matched by U_LineNum rather than by index, so SubgroupsLineNum 3 finds the
            // row whose U_LineNum is 3 even if it sits first in the list.
            var model = ((EntitySerializer<ItemPropertyGroup, IItemPropertyGroup>)Serializer).ToModel(instance).Subgroups.FirstOrDefault(item => SubgroupsLineNum == item.U_LineNum);

            if (model == null)
                throw new NotFoundException("Subgroups", "Subgroups");
            // The one matched row is wrapped in a one-element queryable so the OData layer can
            // still apply query options to it.
            return SingleResult.Create((new[] { model }).AsQueryable());
        }

        [HttpPost,
        ODataRoute("({Code})/Subgroups")]
        public IHttpActionResult PostItemPropertyGroupSubgroups([FromODataUri]string Code, ItemPropertyGroupSubgroups model)
        {
            
            var instance = GetObjectInstance(Code);
            // The child serializer is chosen by the row interface type, separate from the parent
            // Serializer.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemPropertyGroupSubgroups)) as ProcessForceUdoChildBeanSerializer<ItemPropertyGroupSubgroups, IItemPropertyGroupSubgroups>;

            // A blank row is appended and made current, since FillNew writes into the collection's
            // current line; with two existing rows, Count is 3 after Add and the current line
            // becomes 2.
            instance.Subgroups.Add();
            instance.Subgroups.SetCurrentLine(instance.Subgroups.Count - 1);

            serializer.FillNew(instance.Subgroups, model);



            // The new row is saved by updating the whole parent, not by a separate child call.
            Update(instance);

            // The returned model is read from the collection whose current line still points at
            // the new row.
            return Ok(serializer.ToModel(instance.Subgroups));
        }

        [HttpPut,
        ODataRoute("({Code})/Subgroups({SubgroupsLineNum})")]
        public IHttpActionResult PutItemPropertyGroupSubgroups([FromODataUri]string Code, [FromODataUri]int SubgroupsLineNum, ItemPropertyGroupSubgroups model)
        {
            
            var instance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemPropertyGroupSubgroups)) as ProcessForceUdoChildBeanSerializer<ItemPropertyGroupSubgroups, IItemPropertyGroupSubgroups>;
            var child = instance.Subgroups.FirstOrDefault(item => SubgroupsLineNum == item.U_LineNum);

            if (child == null)
                throw new NotFoundException("Subgroups not found", "Subgroups not found");

            // PUT replaces the row's fields with the whole posted model.
            serializer.Update(child, model);
            Update(instance);

            return Ok(serializer.ToModel(child));
        }

        [HttpPatch,
        ODataRoute("({Code})/Subgroups({SubgroupsLineNum})")]
        public IHttpActionResult PatchItemPropertyGroupSubgroups([FromODataUri]string Code, [FromODataUri]int SubgroupsLineNum, DeepDelta<ItemPropertyGroupSubgroups> model)
        {
            
            var instance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemPropertyGroupSubgroups)) as ProcessForceUdoChildBeanSerializer<ItemPropertyGroupSubgroups, IItemPropertyGroupSubgroups>;
            var child = instance.Subgroups.FirstOrDefault(item => SubgroupsLineNum == item.U_LineNum);

            if (child == null)
                throw new NotFoundException("Subgroups", "Subgroups");

            // For PATCH the stored row is first turned into a model, the delta is applied to that
            // copy, and the result is written back, so fields absent from the delta keep their
            // stored values.
            var itemModel = serializer.ToModel(child);
            model.Patch(itemModel);

            serializer.Update(child, itemModel);
            Update(instance);

            return Ok(serializer.ToModel(child));
        }

        [HttpDelete,
        ODataRoute("({Code})/Subgroups({SubgroupsLineNum})")]
        public IHttpActionResult DeleteItemPropertyGroupSubgroups([FromODataUri]string Code, [FromODataUri]int SubgroupsLineNum)
        {
            
            var instance = GetObjectInstance(Code);
            // The lookup runs over the master bean's Childs and also requires IsRowFilled, so an
            // empty row that shares the requested U_LineNum is not picked.
            var child = (instance.Subgroups as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as IItemPropertyGroupSubgroups).U_LineNum == SubgroupsLineNum
                                      && (childBean as IAdvancedUDOChildBean).IsRowFilled()
                            );

            if (child == null)
                throw new NotFoundException("udo", "udo");

            // DelRowAtPos needs the row's position, so the position of the matched child is taken
            // from its CurrentPosition.
            var rowNum = (child as IAdvancedUDOChildBean).CurrentPosition;
            instance.Subgroups.DelRowAtPos(rowNum);

            Update(instance);

            return Ok();
        }
    #endregion
    }
}
