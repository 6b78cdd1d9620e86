/*
 * Exposes the Ingredients and Nutrients rows of an ingredient template document as OData
 * sub-resources, each with list, single read, create, replace, patch and delete actions. Every
 * action first loads the parent document by its Code through GetObjectInstance. Each write then
 * changes the child collection and saves the whole parent through Update before answering. Rows
 * are addressed by their U_LineNum value rather than by their position in the collection. Reads
 * serialize the full document with the base Serializer and pick rows from that model, while writes
 * use a child serializer taken from ISerializerHandler to move values between the request model
 * and the document row.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Every route below is relative to this prefix, so a row is addressed as
    /// IngredientTemplate('code')/Ingredients(lineNum).
    /// </summary>
    [ODataRoutePrefix("IngredientTemplate")]
    public class IngredientTemplateController : ProcessForceODataController<IngredientTemplate, IIngredientTemplate, string>
    {
        /// <summary>
        /// These overrides describe the parent record to the base controller; the key is a string,
        /// matching the third type argument, which is why Code is bound as a string in every route.
        /// </summary>
        protected override string TableName => "@CT_PF_OIGT";
        protected override string KeyName => "Code";
        protected override string ObjectType => "IngredientTemplate";
        protected override eUDOVersion UDOVersion => eUDOVersion.Release;
    
        #region Ingredients
    
        /// <summary>
        /// The whole collection is serialized from the document first, so $filter, $top and other
        /// query options run in memory on that list; MaxExpansionDepth allows nested $expand up to
        /// 10 levels.
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10), ODataRoute("({Code})/Ingredients")]
        public IQueryable<IngredientTemplateIngredients> GetIngredientTemplateIngredients([FromODataUri] string Code)
        {
            var document = this.GetObjectInstance(Code);
            return Serializer.ToModel(document).Ingredients.AsQueryable();
        }
    
        [HttpGet, EnableQuery(MaxExpansionDepth = 10), ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public SingleResult<IngredientTemplateIngredients> GetIngredientTemplateIngredients([FromODataUri] string Code, [FromODataUri] int IngredientsLineNum)
        {
            var document = this.GetObjectInstance(Code);
            // The match is on U_LineNum, not on list index: with rows whose U_LineNum values are
            // 1, 2 and 5 at positions 0, 1 and 2, a request for Ingredients(5) returns the third
            // row. If several rows share a value, the first one wins.
            var instance = Serializer.ToModel(document).Ingredients.FirstOrDefault(item => IngredientsLineNum == item.U_LineNum);
            if (instance == null)
            {
                throw new NotFoundException("Ingredients", "Ingredients");
            }
            // The one row is wrapped in a queryable SingleResult so that EnableQuery can still
            // apply $select and $expand to a single entity.
            return SingleResult.Create(new List<IngredientTemplateIngredients> { instance }.AsQueryable());
        }
    
        [HttpPost, ODataRoute("({Code})/Ingredients")]
        public IHttpActionResult PostIngredientTemplateIngredients([FromODataUri] string Code, IngredientTemplateIngredients model)
        {
            IIngredientTemplate document = this.GetObjectInstance(Code);
    
            // The handler is looked up by the document interface type, and the result is cast to
            // the concrete child serializer that offers FillNew, Update and ToModel for rows.
            var ingredientTemplateIngredientsSerializer = this.GetService<ISerializerHandler>().Get(typeof(IIngredientTemplateIngredients)) as ProcessForceUdoChildBeanSerializer<IngredientTemplateIngredients, IIngredientTemplateIngredients>;
    
            // Add appends an empty row, and SetCurrentLine moves the cursor onto it. With 3
            // existing rows, Count becomes 4 and the cursor goes to index 3. This lets FillNew
            // write into the new row and not into whichever row was current before.
            document.Ingredients.Add();
            document.Ingredients.SetCurrentLine(document.Ingredients.Count - 1);
            ingredientTemplateIngredientsSerializer.FillNew(document.Ingredients, model);
            // The new row lives only in the loaded document until the whole parent is saved here.
            this.Update(document);
    
            // ToModel reads the collection's current line, which is still the row just added, so
            // the response shows the stored new row.
            return this.Ok(ingredientTemplateIngredientsSerializer.ToModel(document.Ingredients));
        }
    
        [HttpPut, ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public IHttpActionResult PutIngredientTemplateIngredients([FromODataUri] string Code, [FromODataUri] int IngredientsLineNum, IngredientTemplateIngredients model)
        {
            IIngredientTemplate document = this.GetObjectInstance(Code);
    
            var ingredientTemplateIngredientsSerializer = this.GetService<ISerializerHandler>().Get(typeof(IIngredientTemplateIngredients)) as ProcessForceUdoChildBeanSerializer<IngredientTemplateIngredients, IIngredientTemplateIngredients>;
            // The row is taken from the live document collection, not from a serialized copy, so
            // Update below writes into the document that is then saved.
            var documentUdoChild = document.Ingredients.FirstOrDefault(item => IngredientsLineNum == item.U_LineNum);
            if (documentUdoChild == null)
            {
                throw new NotFoundException("Ingredients not found", "Ingredients not found");
            }
            // Unlike the patch action, the request model is written as given, without first
            // merging the row's current values.
            ingredientTemplateIngredientsSerializer.Update(documentUdoChild, model);
            this.Update(document);
    
            return this.Ok(ingredientTemplateIngredientsSerializer.ToModel(documentUdoChild));
        }
    
        [HttpPatch, ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public IHttpActionResult PatchIngredientTemplateIngredients([FromODataUri] string Code, [FromODataUri] int IngredientsLineNum, DeepDelta<IngredientTemplateIngredients> model)
        {
            IIngredientTemplate document = this.GetObjectInstance(Code);
    
            var ingredientTemplateIngredientsSerializer = this.GetService<ISerializerHandler>().Get(typeof(IIngredientTemplateIngredients)) as ProcessForceUdoChildBeanSerializer<IngredientTemplateIngredients, IIngredientTemplateIngredients>;
            var documentUdoChild = document.Ingredients.FirstOrDefault(item => IngredientsLineNum == item.U_LineNum);
            if (documentUdoChild == null)
            {
                throw new NotFoundException("Ingredients", "Ingredients");
            }
            // The patch is a read–merge–write: the current row becomes a model, the delta
            // overwrites only the properties it carries, and the merged model goes back into the
            // row. A delta that changes one field therefore leaves every other field as it was
            // read.
            var ingredientTemplateIngredients = ingredientTemplateIngredientsSerializer.ToModel(documentUdoChild);
            model.Patch(ingredientTemplateIngredients);
            ingredientTemplateIngredientsSerializer.Update(documentUdoChild, ingredientTemplateIngredients);
            this.Update(document);
    
            return this.Ok(ingredientTemplateIngredientsSerializer.ToModel(documentUdoChild));
        }
    
        [HttpDelete, ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public IHttpActionResult DeleteIngredientTemplateIngredients([FromODataUri] string Code, [FromODataUri] int IngredientsLineNum)
        {
            IIngredientTemplate document = this.GetObjectInstance(Code);
            // This lookup walks the master bean's child list and also requires IsRowFilled, so a
            // row that is not filled is skipped even when its U_LineNum matches.
            IUDOChildBean documentUdoChild = (document.Ingredients as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IIngredientTemplateIngredients).U_LineNum == IngredientsLineNum && ((childBean as IAdvancedUDOChildBean).IsRowFilled())));
            if (documentUdoChild != null)
            {
                // Deletion works by position: the matched child's CurrentPosition is the index
                // that DelRowAtPos removes, while the lookup itself used U_LineNum.
                int typeList = (documentUdoChild as IAdvancedUDOChildBean).CurrentPosition;
                document.Ingredients.DelRowAtPos(typeList);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // This save runs only after a row was removed; when no row matches, the exception
            // above ends the request before anything is saved.
            this.Update(document);
    
            return Ok();
        }
        #endregion
    
        #region Nutrients
    
        /// <summary>
        /// The Nutrients region follows the same pattern as Ingredients. This list is likewise
        /// built from the fully serialized document, with query options applied in memory.
        /// </summary>
        [HttpGet, EnableQuery(MaxExpansionDepth = 10), ODataRoute("({Code})/Nutrients")]
        public IQueryable<IngredientTemplateNutrients> GetIngredientTemplateNutrients([FromODataUri] string Code)
        {
            var document = this.GetObjectInstance(Code);
            return Serializer.ToModel(document).Nutrients.AsQueryable();
        }
    
        [HttpGet, EnableQuery(MaxExpansionDepth = 10), ODataRoute("({Code})/Nutrients({NutrientsLineNum})")]
        public SingleResult<IngredientTemplateNutrients> GetIngredientTemplateNutrients([FromODataUri] string Code, [FromODataUri] int NutrientsLineNum)
        {
            var document = this.GetObjectInstance(Code);
            // As for ingredients, the first nutrient whose U_LineNum equals the key is returned,
            // whatever its position in the list.
            var instance = Serializer.ToModel(document).Nutrients.FirstOrDefault(item => NutrientsLineNum == item.U_LineNum);
            if (instance == null)
            {
                throw new NotFoundException("Nutrients", "Nutrients");
            }
            return SingleResult.Create(new List<IngredientTemplateNutrients> { instance }.AsQueryable());
        }
    
        [HttpPost, ODataRoute("({Code})/Nutrients")]
        public IHttpActionResult PostIngredientTemplateNutrients([FromODataUri] string Code, IngredientTemplateNutrients model)
        {
            IIngredientTemplate document = this.GetObjectInstance(Code);
    
            var ingredientTemplateNutrientsSerializer = this.GetService<ISerializerHandler>().Get(typeof(IIngredientTemplateNutrients)) as ProcessForceUdoChildBeanSerializer<IngredientTemplateNutrients, IIngredientTemplateNutrients>;
    
            // The same order holds here: append, move the cursor to index Count - 1, fill, then
            // save, so FillNew and ToModel both act on the new nutrient row.
            document.Nutrients.Add();
            document.Nutrients.SetCurrentLine(document.Nutrients.Count - 1);
            ingredientTemplateNutrientsSerializer.FillNew(document.Nutrients, model);
            this.Update(document);
    
            return this.Ok(ingredientTemplateNutrientsSerializer.ToModel(document.Nutrients));
        }
    
        [HttpPut, ODataRoute("({Code})/Nutrients({NutrientsLineNum})")]
        public IHttpActionResult PutIngredientTemplateNutrients([FromODataUri] string Code, [FromODataUri] int NutrientsLineNum, IngredientTemplateNutrients model)
        {
            IIngredientTemplate document = this.GetObjectInstance(Code);
    
            var ingredientTemplateNutrientsSerializer = this.GetService<ISerializerHandler>().Get(typeof(IIngredientTemplateNutrients)) as ProcessForceUdoChildBeanSerializer<IngredientTemplateNutrients, IIngredientTemplateNutrients>;
            // The live nutrient row is searched by U_LineNum so that Update changes the document
            // instance that is saved next.
            var documentUdoChild = document.Nutrients.FirstOrDefault(item => NutrientsLineNum == item.U_LineNum);
            if (documentUdoChild == null)
            {
                throw new NotFoundException("Nutrients not found", "Nutrients not found");
            }
            ingredientTemplateNutrientsSerializer.Update(documentUdoChild, model);
            this.Update(document);
    
            return this.Ok(ingredientTemplateNutrientsSerializer.ToModel(documentUdoChild));
        }
    
        [HttpPatch, ODataRoute("({Code})/Nutrients({NutrientsLineNum})")]
        public IHttpActionResult PatchIngredientTemplateNutrients([FromODataUri] string Code, [FromODataUri] int NutrientsLineNum, DeepDelta<IngredientTemplateNutrients> model)
        {
            IIngredientTemplate document = this.GetObjectInstance(Code);
    
            var ingredientTemplateNutrientsSerializer = this.GetService<ISerializerHandler>().Get(typeof(IIngredientTemplateNutrients)) as ProcessForceUdoChildBeanSerializer<IngredientTemplateNutrients, IIngredientTemplateNutrients>;
            var documentUdoChild = document.Nutrients.FirstOrDefault(item => NutrientsLineNum == item.U_LineNum);
            if (documentUdoChild == null)
            {
                throw new NotFoundException("Nutrients", "Nutrients");
            }
            // The delta is merged onto the nutrient's current values before writing, so fields
            // missing from the request keep what the row already held.
            var ingredientTemplateNutrients = ingredientTemplateNutrientsSerializer.ToModel(documentUdoChild);
            model.Patch(ingredientTemplateNutrients);
            ingredientTemplateNutrientsSerializer.Update(documentUdoChild, ingredientTemplateNutrients);
            this.Update(document);
    
            return this.Ok(ingredientTemplateNutrientsSerializer.ToModel(documentUdoChild));
        }
    
        [HttpDelete, ODataRoute("({Code})/Nutrients({NutrientsLineNum})")]
        public IHttpActionResult DeleteIngredientTemplateNutrients([FromODataUri] string Code, [FromODataUri] int NutrientsLineNum)
        {
            IIngredientTemplate document = this.GetObjectInstance(Code);
            // Only filled rows with a matching U_LineNum qualify, and the position of the match,
            // not its line number, drives the removal below.
            IUDOChildBean documentUdoChild = (document.Nutrients as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IIngredientTemplateNutrients).U_LineNum == NutrientsLineNum && ((childBean as IAdvancedUDOChildBean).IsRowFilled())));
            if (documentUdoChild != null)
            {
                int typeList = (documentUdoChild as IAdvancedUDOChildBean).CurrentPosition;
                document.Nutrients.DelRowAtPos(typeList);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // The parent document is saved with the nutrient row removed, and the empty Ok reply
            // carries no body.
            this.Update(document);
    
            return Ok();
        }
    
        #endregion
    }
}
