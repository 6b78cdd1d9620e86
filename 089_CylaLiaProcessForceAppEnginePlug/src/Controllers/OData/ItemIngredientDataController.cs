/*
 * Exposes the line collections of an ItemIngredientData object over OData as six child resources:
 * Allergens, Certificates, Ingredients, Nutrients, Classifications and Specifications. Each has a
 * list read, a single read, create, replace, patch and delete. Every action first loads the parent
 * through GetObjectInstance(Code), and child rows are then addressed by their U_LineNum value, not
 * by their position in the list. Reads convert the whole parent with the base Serializer and take
 * the child list from the resulting model. Create, replace and patch fetch a child-bean serializer
 * from ISerializerHandler, change the row on the loaded parent and pass the whole parent to Update
 * before building the reply; delete removes the row by its position and then calls Update the same
 * way.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Every route template below is appended to this prefix, so the Allergens list is reached at
    /// ItemIngredientData({Code})/Allergens. The generic arguments pair the OData model
    /// ItemIngredientData with the bean interface IItemIngredientData and a string key.
    /// </summary>
    [ODataRoutePrefix("ItemIngredientData")]
    public class ItemIngredientDataController : ProcessForceODataController<ItemIngredientData, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientData, string>
    {

        #region Abstract properties

        /// <summary>
        /// These overrides supply values to the generic base class; the key field Code matches the
        /// {Code} segment that every route in this controller takes.
        /// </summary>
        protected override string TableName => "@CT_PF_OIID";
        
        protected override string KeyName => "Code";
        
        protected override string ObjectType => "ItemIngredientData";
        
        protected override eUDOVersion UDOVersion => eUDOVersion.IngredientsMassBalance_2ANDhigher;
        
        #endregion

        /// <summary>
        /// EnableQuery applies the request's OData options, such as $filter, $orderby, $top and
        /// $expand, to the returned queryable after the action returns, and MaxExpansionDepth=10
        /// caps how deeply $expand may nest. The list is built in full from the parent and filtered
        /// in memory.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Allergens")]
        public IQueryable<ItemIngredientDataAllergens> GetItemIngredientDataAllergens([FromODataUri] string Code)
        {
            // The whole parent is loaded and converted even though only one of its child lists is
            // returned.
            var objectToGetChildList = GetObjectInstance(Code);
            return Serializer.ToModel(objectToGetChildList).Allergens.AsQueryable();
        }


        /// <summary>
        /// A single-row read matches on the U_LineNum of the converted model, so line number 5
        /// finds the row whose U_LineNum is 5 even if it is the second row. If several rows shared
        /// that U_LineNum, FirstOrDefault would return the earliest.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)] 
        [ODataRoute("({Code})/Allergens({AllergensLineNum})")]
        public SingleResult<ItemIngredientDataAllergens> GetItemIngredientDataAllergens([FromODataUri] string Code, [FromODataUri] Int32 AllergensLineNum)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            var entity = Serializer.ToModel(objectToGetChildList).Allergens.FirstOrDefault(item => AllergensLineNum == item.U_LineNum);
            if (entity == null)
            {
                // A line number that is not present ends the request with NotFoundException
                // instead of an empty result.
                throw new NotFoundException("Allergens", "Allergens");
            }
            // SingleResult wraps a one-element queryable so that EnableQuery can still apply
            // $select and $expand to the single row.
            return SingleResult.Create(new List<ItemIngredientDataAllergens> { entity }.AsQueryable());
        }

        /// <summary>
        /// Create appends a blank row to the parent's Allergens collection, fills it from the
        /// posted model and saves it through the parent.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Allergens")]
        public IHttpActionResult PostItemIngredientDataAllergens([FromODataUri] string Code, ItemIngredientDataAllergens model)
        {
            var objectToPostChildList = GetObjectInstance(Code);
            // The child serializer is looked up by the bean interface type and cast with as to the
            // concrete generic serializer for this child model and bean.
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataAllergens)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataAllergens, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataAllergens>;
            // Add grows the collection by one row, and SetCurrentLine moves the cursor to index
            // Count - 1. With three existing rows, Count becomes 4 and the cursor goes to index 3.
            // FillNew is given the collection rather than a row, so this cursor is what points it
            // at the new row, and the order must stay Add, SetCurrentLine, FillNew.
            objectToPostChildList.Allergens.Add();
            objectToPostChildList.Allergens.SetCurrentLine(objectToPostChildList.Allergens.Count -1);
            serializer.FillNew(objectToPostChildList.Allergens, model);
            // Update receives the whole parent, not the single child row.
            Update(objectToPostChildList);
            // The reply is converted from the collection object, not echoed from the posted model.
            return Ok(serializer.ToModel(objectToPostChildList.Allergens));
        }


        /// <summary>
        /// Replace runs its search over the live child beans of the loaded parent, unlike the GET
        /// by line number, so the row it finds is the same object that serializer.Update then
        /// changes. The posted model goes straight to serializer.Update, whereas PATCH first builds
        /// a model from the row's current values.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Allergens({AllergensLineNum})")]
        public IHttpActionResult PutItemIngredientDataAllergens([FromODataUri] string Code, [FromODataUri] Int32 AllergensLineNum, ItemIngredientDataAllergens model)
        {
            var objectToPutChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataAllergens)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataAllergens, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataAllergens>;
            var objectToPut= objectToPutChild.Allergens.FirstOrDefault(item => AllergensLineNum == item.U_LineNum);
            if (objectToPut == null)
            {
                throw new NotFoundException("Allergens not found", "Allergens not found");
            }
            serializer.Update(objectToPut, model);
            Update(objectToPutChild);
            // The reply is converted from the bean after Update rather than echoing the request
            // model.
            return Ok(serializer.ToModel(objectToPut));
        }

        /// <summary>
        /// Partial update: the current row is turned into a model, model.Patch lays the DeepDelta
        /// over it, and the merged model goes through the same serializer.Update as PUT. The values
        /// Update receives therefore start from the row's stored state.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Allergens({AllergensLineNum})")]
        public IHttpActionResult PatchItemIngredientDataAllergens([FromODataUri] string Code, [FromODataUri] Int32 AllergensLineNum, DeepDelta<ItemIngredientDataAllergens> model)
        {
            var objectToPatchChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataAllergens)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataAllergens, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataAllergens>;
            var objectToPatch = objectToPatchChild.Allergens.FirstOrDefault(item => AllergensLineNum == item.U_LineNum);
            if (objectToPatch == null)
            {
                throw new NotFoundException("Allergens", "Allergens");
            }
            var patched = serializer.ToModel(objectToPatch);
            model.Patch(patched);
            serializer.Update(objectToPatch, patched);
            Update(objectToPatchChild);
            return Ok(serializer.ToModel(objectToPatch));
        }

        /// <summary>
        /// Delete searches differently from the other actions. It casts the Allergens collection to
        /// IAdvancedUDOChildBean, goes up to its IMasterBean and scans that master's Childs. A row
        /// matches only when its U_LineNum equals the requested number and IsRowFilled() is true,
        /// so blank rows are passed over.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Allergens({AllergensLineNum})")]
        public IHttpActionResult DeleteItemIngredientDataAllergens([FromODataUri] string Code, [FromODataUri] Int32 AllergensLineNum)
        {
            var objectToDeleteChild = GetObjectInstance(Code);
            var childObjectToDelete = (objectToDeleteChild.Allergens as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataAllergens).U_LineNum == AllergensLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()));
            if (childObjectToDelete != null)
            {
                // The request names a line number, but DelRowAtPos removes by position, so the
                // position is read from the matched bean's CurrentPosition. For example, line
                // number 7 held in the third row is removed at that row's position.
                var childPosition = (childObjectToDelete as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                objectToDeleteChild.Allergens.DelRowAtPos(childPosition);
            }
            else
            {
                // The not-found case here uses the generic label "udo", unlike the other actions,
                // which name the collection.
                throw new NotFoundException("udo", "udo");
            }
            // The removal is passed back only through Update on the parent, and the reply carries
            // no body.
            Update(objectToDeleteChild);
            return Ok();
        }
        /// <summary>
        /// The Certificates list follows the same path as the Allergens list, and query options
        /// then run over the in-memory list. A $top=2 over five certificate rows returns the first
        /// two after any $orderby.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Certificates")]
        public IQueryable<ItemIngredientDataCertificates> GetItemIngredientDataCertificates([FromODataUri] string Code)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            return Serializer.ToModel(objectToGetChildList).Certificates.AsQueryable();
        }


        /// <summary>
        /// This action finds one certificate by comparing the CertificatesLineNum route value
        /// against U_LineNum, not by list index.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)] 
        [ODataRoute("({Code})/Certificates({CertificatesLineNum})")]
        public SingleResult<ItemIngredientDataCertificates> GetItemIngredientDataCertificates([FromODataUri] string Code, [FromODataUri] Int32 CertificatesLineNum)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            var entity = Serializer.ToModel(objectToGetChildList).Certificates.FirstOrDefault(item => CertificatesLineNum == item.U_LineNum);
            if (entity == null)
            {
                // Only the label differs here: a line number absent from the parent still ends the
                // request with NotFoundException.
                throw new NotFoundException("Certificates", "Certificates");
            }
            return SingleResult.Create(new List<ItemIngredientDataCertificates> { entity }.AsQueryable());
        }

        /// <summary>
        /// Adds one certificate row at the end of the collection and fills it from the request
        /// body.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Certificates")]
        public IHttpActionResult PostItemIngredientDataCertificates([FromODataUri] string Code, ItemIngredientDataCertificates model)
        {
            var objectToPostChildList = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataCertificates)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataCertificates, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataCertificates>;
            objectToPostChildList.Certificates.Add();
            // The cursor must sit on the new last row before FillNew runs. With no existing rows,
            // Add makes Count 1 and the cursor goes to index 0.
            objectToPostChildList.Certificates.SetCurrentLine(objectToPostChildList.Certificates.Count -1);
            serializer.FillNew(objectToPostChildList.Certificates, model);
            Update(objectToPostChildList);
            return Ok(serializer.ToModel(objectToPostChildList.Certificates));
        }


        /// <summary>
        /// Performs a full replacement of one certificate row located among the loaded parent's
        /// Certificates beans.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Certificates({CertificatesLineNum})")]
        public IHttpActionResult PutItemIngredientDataCertificates([FromODataUri] string Code, [FromODataUri] Int32 CertificatesLineNum, ItemIngredientDataCertificates model)
        {
            var objectToPutChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataCertificates)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataCertificates, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataCertificates>;
            var objectToPut= objectToPutChild.Certificates.FirstOrDefault(item => CertificatesLineNum == item.U_LineNum);
            if (objectToPut == null)
            {
                // PUT reports a missing row as "Certificates not found", while GET and PATCH use
                // "Certificates".
                throw new NotFoundException("Certificates not found", "Certificates not found");
            }
            serializer.Update(objectToPut, model);
            Update(objectToPutChild);
            return Ok(serializer.ToModel(objectToPut));
        }

        /// <summary>
        /// PATCH starts from the row's current model, so Update receives the stored values with the
        /// delta laid over them.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Certificates({CertificatesLineNum})")]
        public IHttpActionResult PatchItemIngredientDataCertificates([FromODataUri] string Code, [FromODataUri] Int32 CertificatesLineNum, DeepDelta<ItemIngredientDataCertificates> model)
        {
            var objectToPatchChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataCertificates)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataCertificates, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataCertificates>;
            var objectToPatch = objectToPatchChild.Certificates.FirstOrDefault(item => CertificatesLineNum == item.U_LineNum);
            if (objectToPatch == null)
            {
                throw new NotFoundException("Certificates", "Certificates");
            }
            var patched = serializer.ToModel(objectToPatch);
            model.Patch(patched);
            serializer.Update(objectToPatch, patched);
            Update(objectToPatchChild);
            return Ok(serializer.ToModel(objectToPatch));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Certificates({CertificatesLineNum})")]
        public IHttpActionResult DeleteItemIngredientDataCertificates([FromODataUri] string Code, [FromODataUri] Int32 CertificatesLineNum)
        {
            var objectToDeleteChild = GetObjectInstance(Code);
            // As in the other deletes, the search walks the master's Childs and needs both a
            // matching U_LineNum and a filled row.
            var childObjectToDelete = (objectToDeleteChild.Certificates as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataCertificates).U_LineNum == CertificatesLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()));
            if (childObjectToDelete != null)
            {
                var childPosition = (childObjectToDelete as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                objectToDeleteChild.Certificates.DelRowAtPos(childPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Update runs only after the row is removed; the not-found branch throws before
            // reaching it.
            Update(objectToDeleteChild);
            return Ok();
        }
        /// <summary>
        /// The Ingredients list comes from the converted parent and is filtered by EnableQuery
        /// afterwards, with $expand nesting capped at depth 10.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Ingredients")]
        public IQueryable<ItemIngredientDataIngredients> GetItemIngredientDataIngredients([FromODataUri] string Code)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            return Serializer.ToModel(objectToGetChildList).Ingredients.AsQueryable();
        }


        /// <summary>
        /// Finds a single ingredient by U_LineNum. For example, IngredientsLineNum 2 matches the
        /// row whose U_LineNum is 2, wherever it sits in the list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)] 
        [ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public SingleResult<ItemIngredientDataIngredients> GetItemIngredientDataIngredients([FromODataUri] string Code, [FromODataUri] Int32 IngredientsLineNum)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            var entity = Serializer.ToModel(objectToGetChildList).Ingredients.FirstOrDefault(item => IngredientsLineNum == item.U_LineNum);
            if (entity == null)
            {
                throw new NotFoundException("Ingredients", "Ingredients");
            }
            // Wrapping the one found row keeps the SingleResult shape that EnableQuery works on.
            return SingleResult.Create(new List<ItemIngredientDataIngredients> { entity }.AsQueryable());
        }

        /// <summary>
        /// Creates an ingredient row: Add, position the cursor on the last row, fill it, then save
        /// through the parent.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Ingredients")]
        public IHttpActionResult PostItemIngredientDataIngredients([FromODataUri] string Code, ItemIngredientDataIngredients model)
        {
            var objectToPostChildList = GetObjectInstance(Code);
            // The lookup is keyed by IItemIngredientDataIngredients, so this collection is handled
            // by the serializer registered for that interface.
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataIngredients)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataIngredients, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataIngredients>;
            objectToPostChildList.Ingredients.Add();
            objectToPostChildList.Ingredients.SetCurrentLine(objectToPostChildList.Ingredients.Count -1);
            serializer.FillNew(objectToPostChildList.Ingredients, model);
            Update(objectToPostChildList);
            // The returned body is converted from the collection after Update.
            return Ok(serializer.ToModel(objectToPostChildList.Ingredients));
        }


        /// <summary>
        /// Replaces an ingredient row that is found on the live beans of the parent.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public IHttpActionResult PutItemIngredientDataIngredients([FromODataUri] string Code, [FromODataUri] Int32 IngredientsLineNum, ItemIngredientDataIngredients model)
        {
            var objectToPutChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataIngredients)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataIngredients, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataIngredients>;
            var objectToPut= objectToPutChild.Ingredients.FirstOrDefault(item => IngredientsLineNum == item.U_LineNum);
            if (objectToPut == null)
            {
                throw new NotFoundException("Ingredients not found", "Ingredients not found");
            }
            serializer.Update(objectToPut, model);
            Update(objectToPutChild);
            return Ok(serializer.ToModel(objectToPut));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public IHttpActionResult PatchItemIngredientDataIngredients([FromODataUri] string Code, [FromODataUri] Int32 IngredientsLineNum, DeepDelta<ItemIngredientDataIngredients> model)
        {
            var objectToPatchChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataIngredients)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataIngredients, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataIngredients>;
            var objectToPatch = objectToPatchChild.Ingredients.FirstOrDefault(item => IngredientsLineNum == item.U_LineNum);
            if (objectToPatch == null)
            {
                throw new NotFoundException("Ingredients", "Ingredients");
            }
            // The base model for the patch is read from the bean itself, not from the parent model
            // used by the GET actions.
            var patched = serializer.ToModel(objectToPatch);
            model.Patch(patched);
            serializer.Update(objectToPatch, patched);
            Update(objectToPatchChild);
            return Ok(serializer.ToModel(objectToPatch));
        }

        /// <summary>
        /// Deletes an ingredient row by U_LineNum, resolved through the master's Childs.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Ingredients({IngredientsLineNum})")]
        public IHttpActionResult DeleteItemIngredientDataIngredients([FromODataUri] string Code, [FromODataUri] Int32 IngredientsLineNum)
        {
            var objectToDeleteChild = GetObjectInstance(Code);
            var childObjectToDelete = (objectToDeleteChild.Ingredients as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataIngredients).U_LineNum == IngredientsLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()));
            if (childObjectToDelete != null)
            {
                // The position comes from the matched bean, so removal does not rely on the line
                // number equalling the row index.
                var childPosition = (childObjectToDelete as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                objectToDeleteChild.Ingredients.DelRowAtPos(childPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            Update(objectToDeleteChild);
            return Ok();
        }
        /// <summary>
        /// For the Nutrients list, the parent is loaded and converted in full, and its Nutrients
        /// list is handed to EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Nutrients")]
        public IQueryable<ItemIngredientDataNutrients> GetItemIngredientDataNutrients([FromODataUri] string Code)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            return Serializer.ToModel(objectToGetChildList).Nutrients.AsQueryable();
        }


        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)] 
        [ODataRoute("({Code})/Nutrients({NutrientsLineNum})")]
        public SingleResult<ItemIngredientDataNutrients> GetItemIngredientDataNutrients([FromODataUri] string Code, [FromODataUri] Int32 NutrientsLineNum)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            // As with the other single reads, the match runs over the converted model, so it sees
            // the values the serializer produced.
            var entity = Serializer.ToModel(objectToGetChildList).Nutrients.FirstOrDefault(item => NutrientsLineNum == item.U_LineNum);
            if (entity == null)
            {
                throw new NotFoundException("Nutrients", "Nutrients");
            }
            return SingleResult.Create(new List<ItemIngredientDataNutrients> { entity }.AsQueryable());
        }

        /// <summary>
        /// Appends and fills a nutrient row, in the same order of Add, SetCurrentLine, FillNew and
        /// Update used for the other children.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Nutrients")]
        public IHttpActionResult PostItemIngredientDataNutrients([FromODataUri] string Code, ItemIngredientDataNutrients model)
        {
            var objectToPostChildList = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataNutrients)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataNutrients, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataNutrients>;
            objectToPostChildList.Nutrients.Add();
            // After Add, the last index is Count - 1, which is 5 when the collection now holds six
            // rows.
            objectToPostChildList.Nutrients.SetCurrentLine(objectToPostChildList.Nutrients.Count -1);
            serializer.FillNew(objectToPostChildList.Nutrients, model);
            Update(objectToPostChildList);
            return Ok(serializer.ToModel(objectToPostChildList.Nutrients));
        }


        /// <summary>
        /// Replaces a nutrient row, handing the request body to serializer.Update unchanged.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Nutrients({NutrientsLineNum})")]
        public IHttpActionResult PutItemIngredientDataNutrients([FromODataUri] string Code, [FromODataUri] Int32 NutrientsLineNum, ItemIngredientDataNutrients model)
        {
            var objectToPutChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataNutrients)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataNutrients, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataNutrients>;
            var objectToPut= objectToPutChild.Nutrients.FirstOrDefault(item => NutrientsLineNum == item.U_LineNum);
            if (objectToPut == null)
            {
                throw new NotFoundException("Nutrients not found", "Nutrients not found");
            }
            serializer.Update(objectToPut, model);
            Update(objectToPutChild);
            return Ok(serializer.ToModel(objectToPut));
        }

        /// <summary>
        /// Patches a nutrient row by merging the delta into a model read from that row.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Nutrients({NutrientsLineNum})")]
        public IHttpActionResult PatchItemIngredientDataNutrients([FromODataUri] string Code, [FromODataUri] Int32 NutrientsLineNum, DeepDelta<ItemIngredientDataNutrients> model)
        {
            var objectToPatchChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataNutrients)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataNutrients, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataNutrients>;
            var objectToPatch = objectToPatchChild.Nutrients.FirstOrDefault(item => NutrientsLineNum == item.U_LineNum);
            if (objectToPatch == null)
            {
                throw new NotFoundException("Nutrients", "Nutrients");
            }
            var patched = serializer.ToModel(objectToPatch);
            model.Patch(patched);
            serializer.Update(objectToPatch, patched);
            Update(objectToPatchChild);
            // The response shows the bean after Update, not the DeepDelta that was sent in.
            return Ok(serializer.ToModel(objectToPatch));
        }

        /// <summary>
        /// Deletes a nutrient row identified by its line number among the master's filled rows.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Nutrients({NutrientsLineNum})")]
        public IHttpActionResult DeleteItemIngredientDataNutrients([FromODataUri] string Code, [FromODataUri] Int32 NutrientsLineNum)
        {
            var objectToDeleteChild = GetObjectInstance(Code);
            var childObjectToDelete = (objectToDeleteChild.Nutrients as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataNutrients).U_LineNum == NutrientsLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()));
            if (childObjectToDelete != null)
            {
                var childPosition = (childObjectToDelete as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                objectToDeleteChild.Nutrients.DelRowAtPos(childPosition);
            }
            else
            {
                // If no filled row matches, NotFoundException is thrown and Update is never
                // called.
                throw new NotFoundException("udo", "udo");
            }
            Update(objectToDeleteChild);
            return Ok();
        }
        /// <summary>
        /// Reads the Classifications list; as with every list here, rows come from the parent as
        /// held, and paging and filtering are left to EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Classifications")]
        public IQueryable<ItemIngredientDataClassifications> GetItemIngredientDataClassifications([FromODataUri] string Code)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            return Serializer.ToModel(objectToGetChildList).Classifications.AsQueryable();
        }


        /// <summary>
        /// Finds a single classification row keyed by ClassificationsLineNum compared with
        /// U_LineNum.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)] 
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public SingleResult<ItemIngredientDataClassifications> GetItemIngredientDataClassifications([FromODataUri] string Code, [FromODataUri] Int32 ClassificationsLineNum)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            var entity = Serializer.ToModel(objectToGetChildList).Classifications.FirstOrDefault(item => ClassificationsLineNum == item.U_LineNum);
            if (entity == null)
            {
                throw new NotFoundException("Classifications", "Classifications");
            }
            return SingleResult.Create(new List<ItemIngredientDataClassifications> { entity }.AsQueryable());
        }

        /// <summary>
        /// Creates a classification row at the end of the collection, using the cursor set to Count
        /// - 1.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Classifications")]
        public IHttpActionResult PostItemIngredientDataClassifications([FromODataUri] string Code, ItemIngredientDataClassifications model)
        {
            var objectToPostChildList = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataClassifications)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataClassifications, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataClassifications>;
            objectToPostChildList.Classifications.Add();
            objectToPostChildList.Classifications.SetCurrentLine(objectToPostChildList.Classifications.Count -1);
            serializer.FillNew(objectToPostChildList.Classifications, model);
            // Saving goes through the parent even though only one classification row changed.
            Update(objectToPostChildList);
            return Ok(serializer.ToModel(objectToPostChildList.Classifications));
        }


        /// <summary>
        /// Replaces a classification row; a line number that is not present throws before anything
        /// is changed.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public IHttpActionResult PutItemIngredientDataClassifications([FromODataUri] string Code, [FromODataUri] Int32 ClassificationsLineNum, ItemIngredientDataClassifications model)
        {
            var objectToPutChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataClassifications)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataClassifications, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataClassifications>;
            var objectToPut= objectToPutChild.Classifications.FirstOrDefault(item => ClassificationsLineNum == item.U_LineNum);
            if (objectToPut == null)
            {
                throw new NotFoundException("Classifications not found", "Classifications not found");
            }
            serializer.Update(objectToPut, model);
            Update(objectToPutChild);
            return Ok(serializer.ToModel(objectToPut));
        }

        /// <summary>
        /// Patches a classification row: read it into a model, merge the delta, write it back, then
        /// save the parent.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public IHttpActionResult PatchItemIngredientDataClassifications([FromODataUri] string Code, [FromODataUri] Int32 ClassificationsLineNum, DeepDelta<ItemIngredientDataClassifications> model)
        {
            var objectToPatchChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataClassifications)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataClassifications, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataClassifications>;
            var objectToPatch = objectToPatchChild.Classifications.FirstOrDefault(item => ClassificationsLineNum == item.U_LineNum);
            if (objectToPatch == null)
            {
                throw new NotFoundException("Classifications", "Classifications");
            }
            var patched = serializer.ToModel(objectToPatch);
            model.Patch(patched);
            serializer.Update(objectToPatch, patched);
            Update(objectToPatchChild);
            return Ok(serializer.ToModel(objectToPatch));
        }

        /// <summary>
        /// Deletes by line number; rows with that U_LineNum that are not filled are skipped because
        /// IsRowFilled must be true.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public IHttpActionResult DeleteItemIngredientDataClassifications([FromODataUri] string Code, [FromODataUri] Int32 ClassificationsLineNum)
        {
            var objectToDeleteChild = GetObjectInstance(Code);
            var childObjectToDelete = (objectToDeleteChild.Classifications as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataClassifications).U_LineNum == ClassificationsLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()));
            if (childObjectToDelete != null)
            {
                var childPosition = (childObjectToDelete as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                // DelRowAtPos removes the row at the position read from the matched bean.
                objectToDeleteChild.Classifications.DelRowAtPos(childPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            Update(objectToDeleteChild);
            return Ok();
        }
        /// <summary>
        /// Reads the Specifications list, the last of the six child lists served under the same
        /// parent key.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Specifications")]
        public IQueryable<ItemIngredientDataSpecifications> GetItemIngredientDataSpecifications([FromODataUri] string Code)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            return Serializer.ToModel(objectToGetChildList).Specifications.AsQueryable();
        }


        /// <summary>
        /// Finds a single specification by U_LineNum and throws NotFoundException when it is
        /// absent.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)] 
        [ODataRoute("({Code})/Specifications({SpecificationsLineNum})")]
        public SingleResult<ItemIngredientDataSpecifications> GetItemIngredientDataSpecifications([FromODataUri] string Code, [FromODataUri] Int32 SpecificationsLineNum)
        {
            var objectToGetChildList = GetObjectInstance(Code);
            var entity = Serializer.ToModel(objectToGetChildList).Specifications.FirstOrDefault(item => SpecificationsLineNum == item.U_LineNum);
            if (entity == null)
            {
                throw new NotFoundException("Specifications", "Specifications");
            }
            return SingleResult.Create(new List<ItemIngredientDataSpecifications> { entity }.AsQueryable());
        }

        /// <summary>
        /// Creates a specification row; FillNew relies on the cursor having been set to the new
        /// last row.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Specifications")]
        public IHttpActionResult PostItemIngredientDataSpecifications([FromODataUri] string Code, ItemIngredientDataSpecifications model)
        {
            var objectToPostChildList = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataSpecifications)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataSpecifications, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataSpecifications>;
            objectToPostChildList.Specifications.Add();
            objectToPostChildList.Specifications.SetCurrentLine(objectToPostChildList.Specifications.Count -1);
            serializer.FillNew(objectToPostChildList.Specifications, model);
            Update(objectToPostChildList);
            return Ok(serializer.ToModel(objectToPostChildList.Specifications));
        }


        /// <summary>
        /// Replaces a specification row on the loaded parent, then saves the parent.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Specifications({SpecificationsLineNum})")]
        public IHttpActionResult PutItemIngredientDataSpecifications([FromODataUri] string Code, [FromODataUri] Int32 SpecificationsLineNum, ItemIngredientDataSpecifications model)
        {
            var objectToPutChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataSpecifications)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataSpecifications, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataSpecifications>;
            var objectToPut= objectToPutChild.Specifications.FirstOrDefault(item => SpecificationsLineNum == item.U_LineNum);
            if (objectToPut == null)
            {
                throw new NotFoundException("Specifications not found", "Specifications not found");
            }
            serializer.Update(objectToPut, model);
            Update(objectToPutChild);
            return Ok(serializer.ToModel(objectToPut));
        }

        /// <summary>
        /// Patches a specification row; it differs from PUT only in how the model passed to Update
        /// is built.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Specifications({SpecificationsLineNum})")]
        public IHttpActionResult PatchItemIngredientDataSpecifications([FromODataUri] string Code, [FromODataUri] Int32 SpecificationsLineNum, DeepDelta<ItemIngredientDataSpecifications> model)
        {
            var objectToPatchChild = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataSpecifications)) as ProcessForceUdoChildBeanSerializer<ItemIngredientDataSpecifications, CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataSpecifications>;
            var objectToPatch = objectToPatchChild.Specifications.FirstOrDefault(item => SpecificationsLineNum == item.U_LineNum);
            if (objectToPatch == null)
            {
                throw new NotFoundException("Specifications", "Specifications");
            }
            var patched = serializer.ToModel(objectToPatch);
            model.Patch(patched);
            serializer.Update(objectToPatch, patched);
            Update(objectToPatchChild);
            return Ok(serializer.ToModel(objectToPatch));
        }

        /// <summary>
        /// Deletes a specification row found through the master's Childs by line number and filled
        /// state.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Specifications({SpecificationsLineNum})")]
        public IHttpActionResult DeleteItemIngredientDataSpecifications([FromODataUri] string Code, [FromODataUri] Int32 SpecificationsLineNum)
        {
            var objectToDeleteChild = GetObjectInstance(Code);
            var childObjectToDelete = (objectToDeleteChild.Specifications as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as CylaLia.ProcessForce.API.Documents.Ingredients.IItemIngredientDataSpecifications).U_LineNum == SpecificationsLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()));
            if (childObjectToDelete != null)
            {
                var childPosition = (childObjectToDelete as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                objectToDeleteChild.Specifications.DelRowAtPos(childPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // The parent is saved after the removal, and the reply is an empty OK.
            Update(objectToDeleteChild);
            return Ok();
        }
    }
}
