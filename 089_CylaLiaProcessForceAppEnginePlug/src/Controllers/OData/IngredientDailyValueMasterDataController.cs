/*
 * Serves ingredient daily value master data over OData and adds routes for the Ingredients child
 * lines of one record, addressed by the record's Code and a line's U_LineNum. Each action first
 * loads the parent through GetObjectInstance. Reads convert the parent with the controller's
 * Serializer. Writes fetch the child-line serializer from ISerializerHandler, change the
 * Ingredients collection in place, then pass the whole parent to Update.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("IngredientDailyValueMasterData")]
    public class IngredientDailyValueMasterDataController : ProcessForceODataController<IngredientDailyValueMasterData, IIngredientDailyValueMasterData, string>
    {

        protected override string TableName
        {
            get { return "@CT_PF_OIDV"; }
        }

        protected override string KeyName
        {
            get { return "Code"; }
        }

        /// <summary>
        /// The object type is IngredientDailyValue, which differs from the
        /// IngredientDailyValueMasterData name used by the route prefix and the model.
        /// </summary>
        protected override string ObjectType
        {
            get
            {
                return "IngredientDailyValue";
            }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Ver1; }
        }
		
        /// <summary>
        /// Serialises the whole parent and returns its in-memory Ingredients list as IQueryable, so
        /// that EnableQuery can filter, sort and page it and can expand up to ten levels.
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Ingredients")]
        public IQueryable<IngredientDailyValueIngredients> GetIngredientDailyValueIngredients(
        [FromODataUri] string Code)
        {
            var obj = this.GetObjectInstance(Code);
            return Serializer.ToModel(obj).Ingredients.AsQueryable();
        }

        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public SingleResult<IngredientDailyValueIngredients> GetIngredientDailyValueIngredients(
        [FromODataUri] string Code, [FromODataUri] int IngredientsLineNum)
        {
            var obj = this.GetObjectInstance(Code);
            // Matches on the U_LineNum field, not on list position: Ingredients(3) returns the
            // line whose U_LineNum is 3 wherever it sits, and the first match wins.
            var item = Serializer.ToModel(obj).Ingredients.FirstOrDefault(line => IngredientsLineNum == line.U_LineNum);
            if (item == null)
                throw new NotFoundException("Ingredients", "Ingredients");
            // The found line is wrapped in a one-element queryable, so that EnableQuery can still
            // apply select or expand to it.
            return SingleResult.Create(new List<IngredientDailyValueIngredients> { item }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Ingredients")]
        public IHttpActionResult PostIngredientDailyValueIngredients(
        [FromODataUri] string Code, IngredientDailyValueIngredients model)
        {
            var obj = GetObjectInstance(Code);

            // Child lines use their own serializer, looked up by the child interface, because the
            // controller's Serializer converts the parent.
            ProcessForceUdoChildBeanSerializer<IngredientDailyValueIngredients, IIngredientDailyValueIngredients> serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientDailyValueIngredients)) as ProcessForceUdoChildBeanSerializer<IngredientDailyValueIngredients, IIngredientDailyValueIngredients>;

            // Add grows the collection, and index Count - 1 makes the last line current before
            // FillNew writes the posted values; with two lines, Add gives three and index 2 is
            // selected.
            obj.Ingredients.Add();
            obj.Ingredients.SetCurrentLine(obj.Ingredients.Count - 1);
            serializer.FillNew(obj.Ingredients, model);

            Update(obj);

            return Ok(serializer.ToModel(obj.Ingredients));
        }

        [HttpPut]
        [ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public IHttpActionResult PutIngredientDailyValueIngredients(
        [FromODataUri] string Code, [FromODataUri] int IngredientsLineNum, IngredientDailyValueIngredients model)
        {
            var obj = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientDailyValueIngredients)) as ProcessForceUdoChildBeanSerializer<IngredientDailyValueIngredients, IIngredientDailyValueIngredients>;
            // A line that is not found throws before serializer.Update or Update runs, so nothing
            // is written.
            var ingredientsProductsObject = obj.Ingredients.FirstOrDefault(item => IngredientsLineNum == item.U_LineNum);
            if (ingredientsProductsObject == null)
                throw new NotFoundException("Ingredients not found", "Ingredients not found");

            serializer.Update(ingredientsProductsObject, model);
            Update(obj);

            return Ok(serializer.ToModel(ingredientsProductsObject));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public IHttpActionResult PatchIngredientDailyValueIngredients(
        [FromODataUri] string Code, [FromODataUri] int IngredientsLineNum, DeepDelta<IngredientDailyValueIngredients> model)
        {
            var obj = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientDailyValueIngredients)) as ProcessForceUdoChildBeanSerializer<IngredientDailyValueIngredients, IIngredientDailyValueIngredients>;
            var ingredientsProductsObject = obj.Ingredients.FirstOrDefault(item => IngredientsLineNum == item.U_LineNum);
            if (ingredientsProductsObject == null)
                throw new NotFoundException("Ingredients", "Ingredients");
            // Fields the delta leaves alone keep the values just read from the line, because the
            // patch is applied to a model built from that line.
            var objModel = serializer.ToModel(ingredientsProductsObject);

            model.Patch(objModel);
            serializer.Update(ingredientsProductsObject, objModel);
            Update(obj);

            return Ok(serializer.ToModel(ingredientsProductsObject));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public IHttpActionResult DeleteIngredientDailyValueIngredients(
        [FromODataUri] string Code, [FromODataUri] int IngredientsLineNum)
        {
            var obj = this.GetObjectInstance(Code);

            // The search runs over the master bean's Childs. It needs both a matching U_LineNum
            // and IsRowFilled, so a row that is not filled and carries the same number is skipped.
            IUDOChildBean item = (obj.Ingredients as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IIngredientDailyValueIngredients).U_LineNum == IngredientsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled()));

            if (item != null)
            {
                // The child's CurrentPosition supplies the index that DelRowAtPos expects.
                int pos = (item as IAdvancedUDOChildBean).CurrentPosition;
                obj.Ingredients.DelRowAtPos(pos);
            }
            else
                throw new NotFoundException("udo", "udo");

            // The removal goes out by updating the parent, and the response has no body.
            Update(obj);
            return Ok();
        }
    }
}
