/*
 * Exposes the Items and CoProducts lines of a bill of material document as OData sub-resources
 * under BillOfMaterial(Code), with reads, inserts, full and partial updates, and deletion of item
 * lines. Each action first loads the whole document through GetObjectInstance and finds a line by
 * its U_LineNum value, not by its position. Write actions then change the loaded bean in memory
 * and save the entire document through Update, so a change is stored only once that call runs.
 * Reads convert the document with the controller's Serializer, while writes fetch a child
 * serializer from ISerializerHandler by the child interface type.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("BillOfMaterial")]
    public partial class BillOfMaterialController : ProcessForceODataController<BillOfMaterial, IBillOfMaterial, string>
    {
        /// <summary>
        /// These overrides are used by the generic base controller; the string key type argument
        /// matches the Code value that every route below takes.
        /// </summary>
        protected override string TableName => "@CT_PF_OBOM";
        protected override string KeyName => "Code";
        protected override string ObjectType => "BillOfMaterial";
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.APIUniformedStructure;

        #region Get
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items")]
        public IQueryable<BillOfMaterialItems> GetBillOfMaterialItems([FromODataUri] string Code)
        {
            // The whole document is loaded and converted, so one child request costs as much as
            // reading the full bill of material.
            var instance = GetObjectInstance(Code);
            var model = this.Serializer.ToModel(instance);
            return model.Items.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public SingleResult<BillOfMaterialItems> GetBillOfMaterialItems([FromODataUri] string Code, [FromODataUri] int ItemsLineNum)
        {
            var instance = GetObjectInstance(Code);
            // The match is on U_LineNum, a stored line number, so a line keeps its address when
            // other lines are removed or reordered.
            var childModel = this.Serializer.ToModel(instance).Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);

            if (childModel == null)
            {
                throw new NotFoundException("Items", "Items");
            }

            // The single model is wrapped in a one-element queryable so that EnableQuery can still
            // apply $select and $expand to it.
            return SingleResult.Create(new List<BillOfMaterialItems> { childModel }.AsQueryable());
        }
        #endregion

        #region Post
        [HttpPost]
        [ODataRoute("({Code})/Items")]
        public IHttpActionResult PostBillOfMaterialItems([FromODataUri] string Code, BillOfMaterialItems model)
        {
            var instance = GetObjectInstance(Code);
            // The child serializer is looked up by the child interface type, while this.Serializer
            // handles the whole document.
            var serializer = base.GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialItems))
                as ProcessForceUdoChildBeanSerializer<BillOfMaterialItems, IBillOfMaterialItems>;
            // Add appends an empty row and SetCurrentLine selects it; with three existing lines
            // Count becomes 4 and index 3 is selected. FillNew and ToModel below receive the
            // collection rather than a row, so this selection decides which row they work on.
            instance.Items.Add();
            instance.Items.SetCurrentLine(instance.Items.Count - 1);

            serializer.FillNew(instance.Items, model);
            // Update saves the whole parent document; without it the new line would exist only in
            // the loaded bean.
            Update(instance);

            return Ok(serializer.ToModel(instance.Items));
        }
        #endregion

        #region Put
        [HttpPut]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult PutBillOfMaterialItems([FromODataUri] string Code, [FromODataUri] int ItemsLineNum, BillOfMaterialItems model)
        {
            var instance = GetObjectInstance(Code);
            var serializer = base.GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialItems))
                as ProcessForceUdoChildBeanSerializer<BillOfMaterialItems, IBillOfMaterialItems>;

            // This searches the beans, not converted models, so the row found here is the one that
            // Update will save.
            var childBean = instance.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (childBean == null)
            {
                throw new NotFoundException("Items not found", "Items not found");
            }
            // A PUT replaces the line's values with the request body through serializer.Update,
            // unlike PATCH, which starts from the current values.
            serializer.Update(childBean, model);
            Update(instance);
            return Ok(serializer.ToModel(childBean));
        }
        #endregion

        #region Patch
        [HttpPatch]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult PatchBillOfMaterialItems([FromODataUri] string Code, [FromODataUri] int ItemsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<BillOfMaterialItems> model)
        {
            var instance = GetObjectInstance(Code);
            var serializer = base.GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialItems))
                as ProcessForceUdoChildBeanSerializer<BillOfMaterialItems, IBillOfMaterialItems>;

            var childBean = instance.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);

            if (childBean == null)
            {
                throw new NotFoundException("Items", "Items");
            }

            // For a partial update the line is first turned into a model, the delta is applied to
            // that model, and the result is written back. Properties that are absent from the
            // request therefore keep their stored values.
            var childModel = serializer.ToModel(childBean);
            model.Patch(childModel);
            serializer.Update(childBean, childModel);
            Update(instance);
            return Ok(serializer.ToModel(childBean));

        }
        #endregion

        #region Delete
        [HttpDelete]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult DeleteBillOfMaterialItems([FromODataUri] string Code, [FromODataUri] int ItemsLineNum)
        {
            var instance = GetObjectInstance(Code);
            // The lookup goes through the master bean's Childs and only accepts rows that are
            // filled and carry the requested line number. The matching row's CurrentPosition then
            // gives the index that DelRowAtPos needs.
            var deleted = (instance.Items as IAdvancedUDOChildBean).IMasterBean
                .Childs
                .FirstOrDefault(childBean => ((childBean as IBillOfMaterialItems).U_LineNum == ItemsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled()));
            if (deleted != null)
            {
                var position = (deleted as IAdvancedUDOChildBean).CurrentPosition;
                instance.Items.DelRowAtPos(position);
            }
            else
            {
                // When no filled row has this line number, a NotFoundException is thrown before
                // Update, so the document is not saved.
                throw new NotFoundException("udo", "udo");
            }

            // The row removal only takes effect in storage once the parent document is saved here.
            Update(instance);
            return Ok();
        }
        #endregion

        #region Co-Products
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/CoProducts")]
        public IQueryable<BillOfMaterialCoProducts> GetBillOfMaterialCoProducts([FromODataUri] string Code)
        {
            var instance = GetObjectInstance(Code);
            // Co-product reads follow the same path as item reads: the whole document is converted
            // and its CoProducts list is returned.
            var model = this.Serializer.ToModel(instance);
            return model.CoProducts.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/CoProducts({CoProductsLineNum})")]
        public SingleResult<BillOfMaterialCoProducts> GetBillOfMaterialCoProducts([FromODataUri] string Code, [FromODataUri] int CoProductsLineNum)
        {
            var instance = GetObjectInstance(Code);
            // As with items, the co-product is matched by U_LineNum rather than by position in the
            // list.
            var childModel = this.Serializer.ToModel(instance).CoProducts.FirstOrDefault(item => CoProductsLineNum == item.U_LineNum);
            if (childModel == null)
            {
                throw new NotFoundException("CoProducts", "CoProducts");
            }

            // The one-element queryable lets EnableQuery apply its query options to the single
            // co-product.
            return SingleResult.Create(new List<BillOfMaterialCoProducts> { childModel }.AsQueryable());
        }
        #endregion

        #region Post
        [HttpPost]
        [ODataRoute("({Code})/CoProducts")]
        public IHttpActionResult PostBillOfMaterialCoProducts([FromODataUri] string Code, BillOfMaterialCoProducts model)
        {
            var instance = GetObjectInstance(Code);
            var serializer = base.GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialCoProducts))
                as ProcessForceUdoChildBeanSerializer<BillOfMaterialCoProducts, IBillOfMaterialCoProducts>;
            // The row is appended and then selected as the current line before FillNew, the same
            // way as for items.
            instance.CoProducts.Add();
            instance.CoProducts.SetCurrentLine(instance.CoProducts.Count - 1);

            serializer.FillNew(instance.CoProducts, model);
            // The new co-product is stored only when the parent document is saved here.
            Update(instance);

            return Ok(serializer.ToModel(instance.CoProducts));
        }
        #endregion

        #region Put
        [HttpPut]
        [ODataRoute("({Code})/CoProducts({CoProductsLineNum})")]
        public IHttpActionResult PutBillOfMaterialCoProducts([FromODataUri] string Code, [FromODataUri] int CoProductsLineNum, BillOfMaterialCoProducts model)
        {
            var instance = GetObjectInstance(Code);
            var serializer = base.GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialCoProducts))
                as ProcessForceUdoChildBeanSerializer<BillOfMaterialCoProducts, IBillOfMaterialCoProducts>;

            // The co-product bean is found by U_LineNum so that the change is made on the row that
            // will be saved.
            var childBean = instance.CoProducts.FirstOrDefault(item => CoProductsLineNum == item.U_LineNum);
            if (childBean == null)
            {
                throw new NotFoundException("CoProducts not found", "CoProducts not found");
            }

            // The serializer writes the request body onto the found bean, and then the whole
            // document is saved.
            serializer.Update(childBean, model);
            Update(instance);
            return Ok(serializer.ToModel(childBean));
        }
        #endregion

        #region Patch
        [HttpPatch]
        [ODataRoute("({Code})/CoProducts({CoProductsLineNum})")]
        public IHttpActionResult PatchBillOfMaterialCoProducts([FromODataUri] string Code, [FromODataUri] int CoProductsLineNum, CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta.DeepDelta<BillOfMaterialCoProducts> model)
        {
            var instance = GetObjectInstance(Code);

            var serializer = base.GetService<ISerializerHandler>().Get(typeof(IBillOfMaterialCoProducts))
                as ProcessForceUdoChildBeanSerializer<BillOfMaterialCoProducts, IBillOfMaterialCoProducts>;

            var childBean = instance.CoProducts.FirstOrDefault(item => CoProductsLineNum == item.U_LineNum);
            if (childBean == null)
            {
                throw new NotFoundException("CoProducts", "CoProducts");
            }

            // Building the model from the current bean first means the delta only overwrites the
            // properties sent in the request.
            var childModel = serializer.ToModel(childBean);
            model.Patch(childModel);

            serializer.Update(childBean, childModel);
            // Saving the parent stores the patched co-product, and the response is a fresh model
            // read back from the bean.
            Update(instance);
            return Ok(serializer.ToModel(childBean));
        }
        #endregion

    }
}
