/*
 * Serves OData endpoints for four child line collections of one ingredient master data record:
 * Allergens, Classifications, Certificates and Specifications. Each collection has the same six
 * actions: list, get one line, post, put, patch and delete. Every action first loads the parent
 * through GetObjectInstance(Code). Reads convert the whole parent to a model with the controller's
 * Serializer and pick one collection from it. Writes use a child serializer fetched from
 * ISerializerHandler by the child interface type, change the row in memory, and then pass the
 * whole parent to the inherited Update.
 */
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Every route below is relative to this prefix, so a child line is addressed as
    /// IngredientMasterData({Code})/Allergens({AllergensLineNum}).
    /// </summary>
    [ODataRoutePrefix("IngredientMasterData")]
    
    public class IngredientMasterDataController : ProcessForceODataController<IngredientMasterData, ProcessForce.API.Documents.Ingredients.IIngredientMasterData, string>
    {
        /// <summary>
        /// Overrides the base controller's table name; the literal is kept exactly as written.
        /// </summary>
        protected override string TableName
        {
            get { return "@CT_PF_OIMD"; }
        }

        /// <summary>
        /// The key column name; the same name is used for the {Code} route parameter that every
        /// action passes to GetObjectInstance.
        /// </summary>
        protected override string KeyName
        {
            get { return "Code"; }
        }

        /// <summary>
        /// Object type name reported to the base controller; it matches the route prefix string.
        /// </summary>
        protected override string ObjectType
        {
            get { return "IngredientMasterData"; }
        }

        

        /// <summary>
        /// Reports the advanced object version; the delete actions below cast the child collections
        /// to IAdvancedUDOChildBean to reach the master bean and row positions.
        /// </summary>
        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Advanced; }
        }
        
        
        /// <summary>
        /// Builds the full parent model and returns its Allergens list as an in-memory queryable,
        /// so EnableQuery applies $filter, $top, $select and $expand (up to depth 10) after loading
        /// rather than in the store.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Allergens")]
        public IQueryable<IngredientAllergens> GetIngredientAllergens([FromODataUri] string Code)
        {
            ProcessForce.API.Documents.Ingredients.IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            // The cast gives access to the typed ToModel; the whole document is converted even
            // though only the Allergens list is returned.
            return ((EntitySerializer<IngredientMasterData, ProcessForce.API.Documents.Ingredients.IIngredientMasterData>)Serializer).ToModel(ingredientMasterData).Allergens.AsQueryable();
        }

        /// <summary>
        /// Returns one allergen line, picked by the value of its U_LineNum rather than by its index
        /// in the list; a missing line raises NotFoundException instead of an empty result.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Allergens({AllergensLineNum})")]
        public SingleResult<IngredientAllergens> GetIngredientAllergens([FromODataUri] string Code, [FromODataUri] int AllergensLineNum)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            // FirstOrDefault yields null when no line carries the requested number, which the next
            // check turns into a not-found error.
            var ingredientAllergens = ((EntitySerializer<IngredientMasterData, ProcessForce.API.Documents.Ingredients.IIngredientMasterData>)Serializer).ToModel(ingredientMasterData).Allergens.FirstOrDefault(item => AllergensLineNum == item.U_LineNum);
            if(ingredientAllergens == null)
                throw new NotFoundException("Allergens", "Allergens");
            // Wrapping the single line in a one-element queryable lets EnableQuery still apply
            // $select and $expand to it.
            return SingleResult.Create(new[]{ingredientAllergens}.AsQueryable());
        }
        
        /// <summary>
        /// Appends a new allergen line, fills it from the posted model, and sends the whole parent
        /// to Update; the order of Add, SetCurrentLine and FillNew matters.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Allergens")]
        public IHttpActionResult PostIngredientAllergens([FromODataUri] string Code, IngredientAllergens model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientAllergens)) as ProcessForceUdoChildBeanSerializer<IngredientAllergens, IIngredientAllergens>;
            // Add appends an empty row; with two existing lines, Count becomes 3.
            ingredientMasterData.Allergens.Add();
            // Moves the cursor to the last index (3 - 1 = 2 in that example), so FillNew writes
            // into the appended row and not into whichever row was current before.
            ingredientMasterData.Allergens.SetCurrentLine(ingredientMasterData.Allergens.Count - 1);
            serializer.FillNew(ingredientMasterData.Allergens, model);
            Update(ingredientMasterData);
            // The response model is built from the collection object itself, which SetCurrentLine
            // positioned on the appended row.
            return Ok(serializer.ToModel(ingredientMasterData.Allergens));
        }
        /// <summary>
        /// Replaces the fields of an existing allergen line with the request body; the line is
        /// located by U_LineNum, and an unknown number throws before anything is written.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Allergens({AllergensLineNum})")]
        public IHttpActionResult PutIngredientAllergens([FromODataUri] string Code, [FromODataUri] int AllergensLineNum, IngredientAllergens model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientAllergens)) as ProcessForceUdoChildBeanSerializer<IngredientAllergens, IIngredientAllergens>;
            // Searches the typed collection for the line number; the element it finds is the row
            // that serializer.Update writes to.
            var entityToUpdate = ingredientMasterData.Allergens.FirstOrDefault(item => AllergensLineNum == item.U_LineNum);
            if(entityToUpdate == null)
                throw new NotFoundException("Allergens not found", "Allergens not found");
            // Applies the whole model, so fields not sent in the body are taken from the model's
            // default values rather than kept.
            serializer.Update(entityToUpdate, model);
            Update(ingredientMasterData);
            return Ok(serializer.ToModel(entityToUpdate));
        }
        
        /// <summary>
        /// Partial update: reads the current line into a model, applies only the properties present
        /// in the delta, and writes the merged model back with the same Update that PUT uses.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Allergens({AllergensLineNum})")]
        public IHttpActionResult PatchIngredientAllergens([FromODataUri] string Code, [FromODataUri] int AllergensLineNum, DeepDelta<IngredientAllergens> model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientAllergens)) as ProcessForceUdoChildBeanSerializer<IngredientAllergens, IIngredientAllergens>;
            var entityToUpdate = ingredientMasterData.Allergens.FirstOrDefault(item => AllergensLineNum == item.U_LineNum);
            if(entityToUpdate == null)
                throw new NotFoundException("Allergens", "Allergens");
            // The existing values go in first, so a delta carrying one property changes just that
            // property and leaves the others as stored.
            var model1 = serializer.ToModel(entityToUpdate);
            // Patch copies only the changed properties from the request onto model1.
            model.Patch(model1);
            serializer.Update(entityToUpdate, model1);
            Update(ingredientMasterData);
            // The response is rebuilt from the row after Update, so it reflects what the
            // serializer actually wrote.
            return Ok(serializer.ToModel(entityToUpdate));
        }

        /// <summary>
        /// Deletes one allergen line. The search goes through the master bean's Childs, matches
        /// both U_LineNum and IsRowFilled so that empty rows are skipped, and uses the match's
        /// CurrentPosition as the row index to remove.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Allergens({AllergensLineNum})")]
        public IHttpActionResult DeleteIngredientAllergens([FromODataUri] string Code, [FromODataUri] int AllergensLineNum)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            // Each child is cast to both the allergen interface, for its line number, and
            // IAdvancedUDOChildBean, for the filled check.
            var undChildBean = (ingredientMasterData.Allergens as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
                (childBean as IIngredientAllergens).U_LineNum == AllergensLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (null != undChildBean)
            {
                // CurrentPosition turns the matched child into the row index that DelRowAtPos
                // expects.
                int currentPosition = (undChildBean as IAdvancedUDOChildBean).CurrentPosition;
                ingredientMasterData.Allergens.DelRowAtPos(currentPosition);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(ingredientMasterData);
            // Returns an empty OK response; no model of the removed line is sent back.
            return Ok();
        }
        /// <summary>
        /// Lists Classifications the same way as Allergens: the full parent is converted and one
        /// collection is exposed to EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Classifications")]
        public IQueryable<IngredientClassifications> GetIngredientClassifications([FromODataUri] string Code)
        {
            ProcessForce.API.Documents.Ingredients.IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            return ((EntitySerializer<IngredientMasterData, ProcessForce.API.Documents.Ingredients.IIngredientMasterData>)Serializer).ToModel(ingredientMasterData).Classifications.AsQueryable();
        }

        /// <summary>
        /// Looks up one classification by U_LineNum in the converted model; with lines numbered 1,
        /// 2 and 4, a request for 3 throws NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public SingleResult<IngredientClassifications> GetIngredientClassifications([FromODataUri] string Code, [FromODataUri] int ClassificationsLineNum)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            var ingredientClassifications = ((EntitySerializer<IngredientMasterData, ProcessForce.API.Documents.Ingredients.IIngredientMasterData>)Serializer).ToModel(ingredientMasterData).Classifications.FirstOrDefault(item => ClassificationsLineNum == item.U_LineNum);
            if(ingredientClassifications == null)
                throw new NotFoundException("Classifications", "Classifications");
            return SingleResult.Create(new[]{ingredientClassifications}.AsQueryable());
        }
        
        /// <summary>
        /// Adds a classification line; SetCurrentLine(Count - 1) must run between Add and FillNew
        /// so the new values land in the appended row.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Classifications")]
        public IHttpActionResult PostIngredientClassifications([FromODataUri] string Code, IngredientClassifications model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            // The child serializer is resolved by the IIngredientClassifications interface type,
            // which keys the handler's lookup.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientClassifications)) as ProcessForceUdoChildBeanSerializer<IngredientClassifications, IIngredientClassifications>;
            ingredientMasterData.Classifications.Add();
            ingredientMasterData.Classifications.SetCurrentLine(ingredientMasterData.Classifications.Count - 1);
            serializer.FillNew(ingredientMasterData.Classifications, model);
            Update(ingredientMasterData);
            return Ok(serializer.ToModel(ingredientMasterData.Classifications));
        }
        /// <summary>
        /// Full replacement of a classification line's fields; the not-found message text here
        /// differs from the GET and PATCH variants.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public IHttpActionResult PutIngredientClassifications([FromODataUri] string Code, [FromODataUri] int ClassificationsLineNum, IngredientClassifications model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientClassifications)) as ProcessForceUdoChildBeanSerializer<IngredientClassifications, IIngredientClassifications>;
            var entityToUpdate = ingredientMasterData.Classifications.FirstOrDefault(item => ClassificationsLineNum == item.U_LineNum);
            if(entityToUpdate == null)
                throw new NotFoundException("Classifications not found", "Classifications not found");
            // Changes are made on the in-memory row, and Update on the parent follows so the edit
            // is sent with the whole record.
            serializer.Update(entityToUpdate, model);
            Update(ingredientMasterData);
            return Ok(serializer.ToModel(entityToUpdate));
        }
        
        /// <summary>
        /// Merges a partial classification body into the current values before writing, so omitted
        /// properties keep their stored values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public IHttpActionResult PatchIngredientClassifications([FromODataUri] string Code, [FromODataUri] int ClassificationsLineNum, DeepDelta<IngredientClassifications> model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientClassifications)) as ProcessForceUdoChildBeanSerializer<IngredientClassifications, IIngredientClassifications>;
            var entityToUpdate = ingredientMasterData.Classifications.FirstOrDefault(item => ClassificationsLineNum == item.U_LineNum);
            if(entityToUpdate == null)
                throw new NotFoundException("Classifications", "Classifications");
            var model1 = serializer.ToModel(entityToUpdate);
            model.Patch(model1);
            serializer.Update(entityToUpdate, model1);
            Update(ingredientMasterData);
            return Ok(serializer.ToModel(entityToUpdate));
        }

        /// <summary>
        /// Removes a classification line found among the master bean's filled children by
        /// U_LineNum; its CurrentPosition gives the DelRowAtPos index.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Classifications({ClassificationsLineNum})")]
        public IHttpActionResult DeleteIngredientClassifications([FromODataUri] string Code, [FromODataUri] int ClassificationsLineNum)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var undChildBean = (ingredientMasterData.Classifications as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
                (childBean as IIngredientClassifications).U_LineNum == ClassificationsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (null != undChildBean)
            {
                int currentPosition = (undChildBean as IAdvancedUDOChildBean).CurrentPosition;
                // The row index comes from the matched child, not from the line number, since the
                // two can differ.
                ingredientMasterData.Classifications.DelRowAtPos(currentPosition);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(ingredientMasterData);
            return Ok();
        }
        /// <summary>
        /// Lists certificate lines from the fully converted parent model; query options run on that
        /// in-memory list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Certificates")]
        public IQueryable<IngredientCertificates> GetIngredientCertificates([FromODataUri] string Code)
        {
            ProcessForce.API.Documents.Ingredients.IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            return ((EntitySerializer<IngredientMasterData, ProcessForce.API.Documents.Ingredients.IIngredientMasterData>)Serializer).ToModel(ingredientMasterData).Certificates.AsQueryable();
        }

        /// <summary>
        /// Returns one certificate line matched by U_LineNum, wrapped in SingleResult so $select
        /// and $expand still apply.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Certificates({CertificatesLineNum})")]
        public SingleResult<IngredientCertificates> GetIngredientCertificates([FromODataUri] string Code, [FromODataUri] int CertificatesLineNum)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            var ingredientCertificates = ((EntitySerializer<IngredientMasterData, ProcessForce.API.Documents.Ingredients.IIngredientMasterData>)Serializer).ToModel(ingredientMasterData).Certificates.FirstOrDefault(item => CertificatesLineNum == item.U_LineNum);
            if(ingredientCertificates == null)
                throw new NotFoundException("Certificates", "Certificates");
            return SingleResult.Create(new[]{ingredientCertificates}.AsQueryable());
        }
        
        /// <summary>
        /// Appends a certificate line: Add, point the cursor at index Count - 1, fill it from the
        /// body, then Update the parent.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Certificates")]
        public IHttpActionResult PostIngredientCertificates([FromODataUri] string Code, IngredientCertificates model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientCertificates)) as ProcessForceUdoChildBeanSerializer<IngredientCertificates, IIngredientCertificates>;
            ingredientMasterData.Certificates.Add();
            ingredientMasterData.Certificates.SetCurrentLine(ingredientMasterData.Certificates.Count - 1);
            serializer.FillNew(ingredientMasterData.Certificates, model);
            Update(ingredientMasterData);
            // The created line is read back from the collection that was positioned on the
            // appended row.
            return Ok(serializer.ToModel(ingredientMasterData.Certificates));
        }
        /// <summary>
        /// Overwrites every field of the matched certificate line with the body before updating the
        /// parent.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Certificates({CertificatesLineNum})")]
        public IHttpActionResult PutIngredientCertificates([FromODataUri] string Code, [FromODataUri] int CertificatesLineNum, IngredientCertificates model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientCertificates)) as ProcessForceUdoChildBeanSerializer<IngredientCertificates, IIngredientCertificates>;
            var entityToUpdate = ingredientMasterData.Certificates.FirstOrDefault(item => CertificatesLineNum == item.U_LineNum);
            if(entityToUpdate == null)
                throw new NotFoundException("Certificates not found", "Certificates not found");
            serializer.Update(entityToUpdate, model);
            Update(ingredientMasterData);
            return Ok(serializer.ToModel(entityToUpdate));
        }
        
        /// <summary>
        /// Partial certificate update: current values, then delta properties, then a write-back
        /// through the child serializer.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Certificates({CertificatesLineNum})")]
        public IHttpActionResult PatchIngredientCertificates([FromODataUri] string Code, [FromODataUri] int CertificatesLineNum, DeepDelta<IngredientCertificates> model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientCertificates)) as ProcessForceUdoChildBeanSerializer<IngredientCertificates, IIngredientCertificates>;
            var entityToUpdate = ingredientMasterData.Certificates.FirstOrDefault(item => CertificatesLineNum == item.U_LineNum);
            if(entityToUpdate == null)
                throw new NotFoundException("Certificates", "Certificates");
            var model1 = serializer.ToModel(entityToUpdate);
            model.Patch(model1);
            serializer.Update(entityToUpdate, model1);
            Update(ingredientMasterData);
            return Ok(serializer.ToModel(entityToUpdate));
        }

        /// <summary>
        /// Deletes a certificate line; only filled children with the matching U_LineNum qualify,
        /// and a miss throws before Update.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Certificates({CertificatesLineNum})")]
        public IHttpActionResult DeleteIngredientCertificates([FromODataUri] string Code, [FromODataUri] int CertificatesLineNum)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var undChildBean = (ingredientMasterData.Certificates as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
                (childBean as IIngredientCertificates).U_LineNum == CertificatesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (null != undChildBean)
            {
                int currentPosition = (undChildBean as IAdvancedUDOChildBean).CurrentPosition;
                // DelRowAtPos removes the row at the position taken from the matched child bean.
                ingredientMasterData.Certificates.DelRowAtPos(currentPosition);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(ingredientMasterData);
            return Ok();
        }
        /// <summary>
        /// Lists specification lines; the whole parent document is converted on each call even
        /// though only this list is used.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Specifications")]
        public IQueryable<IngredientSpecifications> GetIngredientSpecifications([FromODataUri] string Code)
        {
            ProcessForce.API.Documents.Ingredients.IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            return ((EntitySerializer<IngredientMasterData, ProcessForce.API.Documents.Ingredients.IIngredientMasterData>)Serializer).ToModel(ingredientMasterData).Specifications.AsQueryable();
        }

        /// <summary>
        /// Fetches one specification line by its U_LineNum value in the converted model; when none
        /// matches, the request fails with NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute("({Code})/Specifications({SpecificationsLineNum})")]
        public SingleResult<IngredientSpecifications> GetIngredientSpecifications([FromODataUri] string Code, [FromODataUri] int SpecificationsLineNum)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            var ingredientSpecifications = ((EntitySerializer<IngredientMasterData, ProcessForce.API.Documents.Ingredients.IIngredientMasterData>)Serializer).ToModel(ingredientMasterData).Specifications.FirstOrDefault(item => SpecificationsLineNum == item.U_LineNum);
            if(ingredientSpecifications == null)
                throw new NotFoundException("Specifications", "Specifications");
            return SingleResult.Create(new[]{ingredientSpecifications}.AsQueryable());
        }
        
        /// <summary>
        /// Adds a specification line; with no existing lines, Add makes Count 1 and the cursor is
        /// set to index 0 before FillNew.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Specifications")]
        public IHttpActionResult PostIngredientSpecifications([FromODataUri] string Code, IngredientSpecifications model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientSpecifications)) as ProcessForceUdoChildBeanSerializer<IngredientSpecifications, IIngredientSpecifications>;
            ingredientMasterData.Specifications.Add();
            ingredientMasterData.Specifications.SetCurrentLine(ingredientMasterData.Specifications.Count - 1);
            serializer.FillNew(ingredientMasterData.Specifications, model);
            Update(ingredientMasterData);
            return Ok(serializer.ToModel(ingredientMasterData.Specifications));
        }
        /// <summary>
        /// Replaces the fields of the specification line with the given number, then sends the
        /// whole parent to Update.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Specifications({SpecificationsLineNum})")]
        public IHttpActionResult PutIngredientSpecifications([FromODataUri] string Code, [FromODataUri] int SpecificationsLineNum, IngredientSpecifications model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientSpecifications)) as ProcessForceUdoChildBeanSerializer<IngredientSpecifications, IIngredientSpecifications>;
            var entityToUpdate = ingredientMasterData.Specifications.FirstOrDefault(item => SpecificationsLineNum == item.U_LineNum);
            if(entityToUpdate == null)
                throw new NotFoundException("Specifications not found", "Specifications not found");
            serializer.Update(entityToUpdate, model);
            Update(ingredientMasterData);
            return Ok(serializer.ToModel(entityToUpdate));
        }
        
        /// <summary>
        /// Applies only the delta's properties to a model of the current specification line, then
        /// writes it back and returns the stored result.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Specifications({SpecificationsLineNum})")]
        public IHttpActionResult PatchIngredientSpecifications([FromODataUri] string Code, [FromODataUri] int SpecificationsLineNum, DeepDelta<IngredientSpecifications> model)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IIngredientSpecifications)) as ProcessForceUdoChildBeanSerializer<IngredientSpecifications, IIngredientSpecifications>;
            var entityToUpdate = ingredientMasterData.Specifications.FirstOrDefault(item => SpecificationsLineNum == item.U_LineNum);
            if(entityToUpdate == null)
                throw new NotFoundException("Specifications", "Specifications");
            var model1 = serializer.ToModel(entityToUpdate);
            // Patch runs on the copy built from the row, so a failure here happens before the row
            // or the parent is changed.
            model.Patch(model1);
            serializer.Update(entityToUpdate, model1);
            Update(ingredientMasterData);
            return Ok(serializer.ToModel(entityToUpdate));
        }

        /// <summary>
        /// Deletes a specification line by line number; the lookup, the filled-row check and the
        /// position-based removal match the other three collections.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Specifications({SpecificationsLineNum})")]
        public IHttpActionResult DeleteIngredientSpecifications([FromODataUri] string Code, [FromODataUri] int SpecificationsLineNum)
        {
            IIngredientMasterData ingredientMasterData = GetObjectInstance( Code);
            var undChildBean = (ingredientMasterData.Specifications as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
                (childBean as IIngredientSpecifications).U_LineNum == SpecificationsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (null != undChildBean)
            {
                int currentPosition = (undChildBean as IAdvancedUDOChildBean).CurrentPosition;
                ingredientMasterData.Specifications.DelRowAtPos(currentPosition);
            }
            else
                throw new NotFoundException("udo", "udo");
            // Reached only after a row was removed, because the not-found branch throws first.
            Update(ingredientMasterData);
            return Ok();
        }
    }
}
