/*
 * Publishes MaterialList as an OData entity set and adds child routes for reading, adding,
 * replacing, patching and deleting entries in its Items collection. Every child action first loads
 * the whole parent with GetObjectInstance(Code). It then works on instance.Items through the
 * serializer for IItem, fetched from ISerializerHandler. Writes end with Update(instance), so the
 * parent is saved as a whole rather than the line alone. Lines are addressed by their U_LineNum
 * value, not by their position in the collection.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;

using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList;
using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("MaterialList")]
    public class MaterialListController : ProcessForceODataController<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList.MaterialList, CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaterialList.IMaterialList, string>
    {
        protected override string TableName => "@CT_PF_OMLT";

        protected override string KeyName => "Code";

        protected override string ObjectType => "MaterialList";

        protected override eUDOVersion UDOVersion => eUDOVersion.UDO_F;



        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items")]
        public IQueryable<Item> GetItem([FromODataUri]string Code)
        {
            // The whole parent is serialized and its Items are returned in memory, so EnableQuery
            // applies $filter, $expand and similar options after the document is loaded.
            var instance = GetObjectInstance(Code);
            return Serializer.ToModel(instance).Items.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public SingleResult<Item> GetItem([FromODataUri]string Code, [FromODataUri]int ItemsLineNum)
        {
            var instance = GetObjectInstance(Code);
            var model = Serializer.ToModel(instance).Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);

            if (model == null)
            {
                throw new NotFoundException("Items", "Items");
            }
            
            // The single match is wrapped in a one-element queryable so that SingleResult and
            // EnableQuery can still apply $select and $expand to it.
            return SingleResult.Create(new List<Item> { model }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Items")]
        public IHttpActionResult PostItem([FromODataUri]string Code, Item model)
        {
            var instance = GetObjectInstance(Code);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IItem)) as ProcessForceUdoChildBeanSerializer<Item, IItem>;
            // Add appends a row, and SetCurrentLine moves to index Count - 1 (for example, 4 after
            // growing from 4 to 5 rows) so that FillNew writes the model into the new row.
            instance.Items.Add();
            instance.Items.SetCurrentLine(instance.Items.Count - 1);
            childSerializer.FillNew(instance.Items, model);
            Update(instance);
            // The reply is serialized from instance.Items after the save, which reflects the line
            // the collection is positioned on.
            return Ok(childSerializer.ToModel(instance.Items));
        }

        [HttpPut]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult PutItem([FromODataUri] string Code, [FromODataUri]int ItemsLineNum, Item model)
        {
            var instance = GetObjectInstance(Code);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IItem)) as ProcessForceUdoChildBeanSerializer<Item, IItem>;
            var children = instance.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (children == null)
            {
                throw new NotFoundException("Items not found", "Items not found");
            }
            // PUT copies the incoming model onto the found line, then the parent document is
            // saved.
            childSerializer.Update(children, model);
            Update(instance);
            return Ok(childSerializer.ToModel(children));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult PatchItem([FromODataUri] string Code, [FromODataUri]int ItemsLineNum, DeepDelta<Item> model)
        {
            var instance = GetObjectInstance(Code);
            var childSerializer = GetService<ISerializerHandler>().Get(typeof(IItem)) as ProcessForceUdoChildBeanSerializer<Item, IItem>;
            var children = instance.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (children == null)
            {
                throw new NotFoundException("Items", "Items");
            }

            // The current line is serialized first and the delta is applied on top of it. Fields
            // absent from the request therefore keep their stored values when the full model is
            // written back.
            var itemModel = childSerializer.ToModel(children);
            model.Patch(itemModel);      
            childSerializer.Update(children, itemModel);
            Update(instance);
            return Ok(childSerializer.ToModel(children));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult DeleteItem([FromODataUri] string Code, [FromODataUri]int ItemsLineNum)
        {
            var instance = GetObjectInstance(Code);
            // The search runs over the master bean's child list and matches both U_LineNum and
            // IsRowFilled, so empty rows carrying the same number are skipped. CurrentPosition
            // then supplies the index that DelRowAtPos needs.
            var children = ((IAdvancedUDOChildBean)instance.Items).IMasterBean.Childs.FirstOrDefault(childBean => ((IItem)childBean).U_LineNum == ItemsLineNum && ((IAdvancedUDOChildBean)childBean).IsRowFilled());

            if (children != null)
            {
                var ind = ((IAdvancedUDOChildBean)children).CurrentPosition;
                instance.Items.DelRowAtPos(ind);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Nothing is saved when the line is not found, because the exception is thrown before
            // Update is reached.
            Update(instance);
            return Ok();
        }

    }
}
