/*
 * Exposes the nine child line collections of a quality control test document as OData
 * sub-resources, addressed as QualityControlTest2({DocEntry})/Collection for a whole table and
 * Collection({LineNum}) for one line, with GET, POST, PUT, PATCH and DELETE handlers for each.
 * Each handler starts by loading the parent object by DocEntry through the inherited
 * GetObjectInstance and then works on one child collection of it. Reads convert the parent with
 * the inherited Serializer and return its child models. Writes get a per-child serializer from the
 * ISerializerHandler service to move values between request models and child beans, then pass the
 * whole parent to the inherited Update, so a line change is submitted only as part of its parent.
 * Lines are identified by their U_LineNum field, not by their position in the collection.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    #region Using

    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;
    
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
    #endregion
    /// <summary>
    /// Main bean controller.
    /// </summary>
    [ODataRoutePrefixAttribute("QualityControlTest2")]
    public class QualityControlTest2Controller : ProcessForceODataController<QualityControlTest2,IQualityControlTest2,int>
    {
        #region UdoProperties
        /// <inheritdoc/>
        protected override string TableName { get { return "@CT_PF_OQCT"; } }
        /// <inheritdoc/>
        protected override string KeyName { get { return "DocEntry"; } }
        /// <inheritdoc/>
        protected override string ObjectType { get { return "QualityControlTest"; } }
        /// <inheritdoc/>
        protected override eUDOVersion UDOVersion { get { return eUDOVersion.UDO_F_OQCT_D; } }
        #endregion
        
        #region QualityControlTestTestResults
        /// <summary>
        /// Lists every TestResults line of one document, for example at
        /// QualityControlTest2(12)/TestResults. EnableQuery applies the caller's OData options such
        /// as $filter, $orderby or $expand to the returned queryable, allowing expansion up to ten
        /// levels deep.
        /// </summary>
        [ODataRoute("({DocEntry})/TestResults")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public IQueryable<QualityControlTestTestResults> GetQualityControlTestTestResults([FromODataUri] int DocEntry)
        {
            // The lines come from converting the loaded parent with the controller's main
            // Serializer, not from a separate per-child query.
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // AsQueryable wraps an in-memory list, so the OData query options are evaluated over
            // these objects in memory after the conversion has finished.
            return model.TestResults.AsQueryable();
        }
        /// <summary>
        /// Returns one TestResults line chosen by its U_LineNum value; TestResults(5) selects the
        /// row whose U_LineNum is 5, which need not be the sixth row in the list.
        /// </summary>
        [ODataRoute("({DocEntry})/TestResults({TestResultsLineNum})")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public SingleResult<QualityControlTestTestResults> GetQualityControlTestTestResults([FromODataUri] int DocEntry, [FromODataUri] int TestResultsLineNum)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // FirstOrDefault stops at the first match, so if two rows shared a U_LineNum only the
            // earlier one is reachable through this route; no match yields null.
            var result = model.TestResults.FirstOrDefault(item => TestResultsLineNum == item.U_LineNum);
            // A missing line becomes a NotFoundException carrying the collection name, rather than
            // an empty SingleResult.
            if (result == null) throw new NotFoundException("TestResults", "TestResults");
            // The single row is wrapped in a one-element list so it can be returned as a
            // SingleResult, to which EnableQuery can still apply options such as $select.
            return SingleResult.Create(new List<QualityControlTestTestResults> { result }.AsQueryable());
        }
        /// <summary>
        /// Appends a new TestResults line built from the request body and returns that line
        /// converted back from the bean after the parent update.
        /// </summary>
        [ODataRoute("({DocEntry})/TestResults")]
        [HttpPost]
        public IHttpActionResult PostQualityControlTestTestResults([FromODataUri] int DocEntry, QualityControlTestTestResults model)
        {
        
            var instance = GetObjectInstance(DocEntry);
            // The child serializer is looked up by the bean interface type. The as cast gives null
            // unless the registered serializer is a ProcessForceUdoChildBeanSerializer for exactly
            // this model and interface pair, so that registration is a precondition for the write
            // handlers.
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestTestResults)) as ProcessForceUdoChildBeanSerializer<QualityControlTestTestResults, IQualityControlTestTestResults>;
            // Add is followed by selecting index Count - 1, the last row: with three existing rows
            // Count becomes 4 and index 3 is made current. FillNew receives the whole collection
            // rather than a row, so this cursor decides which row it fills and must be set first.
            instance.TestResults.Add();
            instance.TestResults.SetCurrentLine(instance.TestResults.Count - 1);
            modelSerializer.FillNew(instance.TestResults, model);
            // The new line is passed on only as part of the whole parent; no child-level save call
            // is made here.
            Update(instance);
            // ToModel is given the collection, whose current line is still the one selected above,
            // so the response describes the newly added line.
            return Ok(modelSerializer.ToModel(instance.TestResults));
        }
        /// <summary>
        /// Replaces a TestResults line with the full body model handed to the serializer's Update,
        /// unlike PATCH, which first merges the sent properties into the line's current values.
        /// </summary>
        [ODataRoute("({DocEntry})/TestResults({TestResultsLineNum})")]
        [HttpPut]
        public IHttpActionResult PutQualityControlTestTestResults([FromODataUri] int DocEntry, [FromODataUri] int TestResultsLineNum, QualityControlTestTestResults model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestTestResults)) as ProcessForceUdoChildBeanSerializer<QualityControlTestTestResults, IQualityControlTestTestResults>;
            // Unlike the GET handlers, the lookup runs over the parent's child beans rather than
            // converted models, so the match found here is the object that gets modified.
            var childModel = instance.TestResults.FirstOrDefault((item) =>
                            TestResultsLineNum == item.U_LineNum);
            // This message text differs from the GET and PATCH handlers, which use only the
            // collection name, so clients see different wording per verb for the same missing
            // line.
            if (childModel == null) throw new NotFoundException("TestResults not found", "TestResults not found");
            modelSerializer.Update(childModel, model);
            Update(instance);
            // The response is rebuilt from the modified bean after the parent Update, not copied
            // from the request body.
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Partially updates a TestResults line: only properties present in the DeepDelta body
        /// change, and the rest keep their current values.
        /// </summary>
        [ODataRoute("({DocEntry})/TestResults({TestResultsLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchQualityControlTestTestResults([FromODataUri] int DocEntry, [FromODataUri] int TestResultsLineNum, DeepDelta<QualityControlTestTestResults> model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestTestResults)) as ProcessForceUdoChildBeanSerializer<QualityControlTestTestResults, IQualityControlTestTestResults>;
            var childModel = instance.TestResults.FirstOrDefault((item) =>
                            TestResultsLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("TestResults", "TestResults");
            // The order matters: the bean is converted to a complete model first, the delta is
            // applied onto that model, and the merged model is written back. Writing the delta
            // alone would leave the serializer without the current values of the properties the
            // caller did not send.
            var modelToPatch = modelSerializer.ToModel(childModel);
            model.Patch(modelToPatch);
            modelSerializer.Update(childModel, modelToPatch);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Deletes a TestResults line and answers 200 with no body; a line that cannot be matched
        /// raises NotFoundException with the text udo.
        /// </summary>
        [ODataRoute("({DocEntry})/TestResults({TestResultsLineNum})")]
        [HttpDelete]
        public IHttpActionResult DeleteQualityControlTestTestResults([FromODataUri] int DocEntry, [FromODataUri] int TestResultsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // The search goes through the master bean's Childs rather than instance.TestResults,
            // matching a row only when its U_LineNum equals the requested value and IsRowFilled is
            // true. The && stops after a line number mismatch, so IsRowFilled is evaluated only
            // for rows with the right number.
            var childModel = ((instance.TestResults as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((childBean) =>
                ((childBean as IQualityControlTestTestResults).U_LineNum == TestResultsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled())));
        
            if (childModel != null)
            {
                // DelRowAtPos takes a row position, so the matched bean's CurrentPosition is used
                // instead of the line number; a row with U_LineNum 7 may sit at position 2, and
                // passing 7 could address a different row.
                var position = (childModel as IAdvancedUDOChildBean).CurrentPosition;
                instance.TestResults.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // The not-found branch throws before this point, so Update is reached only after a row
            // was removed, and it receives the parent without that row.
            Update(instance);
            return Ok();
        }
        #endregion
        
        #region QualityControlTestBatches
        /// <summary>
        /// Lists the Batches lines of one document, for example QualityControlTest2(12)/Batches,
        /// using the same parent conversion and in-memory query handling as the TestResults list.
        /// </summary>
        [ODataRoute("({DocEntry})/Batches")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public IQueryable<QualityControlTestBatches> GetQualityControlTestBatches([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // Whatever Batches list the converted model holds is returned as-is; an empty table
            // gives an empty result, not an error.
            return model.Batches.AsQueryable();
        }
        /// <summary>
        /// Returns one Batches line such as QualityControlTest2(12)/Batches(3), matched on
        /// U_LineNum against the converted parent model.
        /// </summary>
        [ODataRoute("({DocEntry})/Batches({BatchesLineNum})")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public SingleResult<QualityControlTestBatches> GetQualityControlTestBatches([FromODataUri] int DocEntry, [FromODataUri] int BatchesLineNum)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // The int route value is compared directly with U_LineNum, so Batches(0) is a valid
            // key and selects the row whose U_LineNum is 0, if any.
            var result = model.Batches.FirstOrDefault(item => BatchesLineNum == item.U_LineNum);
            if (result == null) throw new NotFoundException("Batches", "Batches");
            return SingleResult.Create(new List<QualityControlTestBatches> { result }.AsQueryable());
        }
        /// <summary>
        /// Adds a Batches line from the request body and answers with the created line read back
        /// from the bean.
        /// </summary>
        [ODataRoute("({DocEntry})/Batches")]
        [HttpPost]
        public IHttpActionResult PostQualityControlTestBatches([FromODataUri] int DocEntry, QualityControlTestBatches model)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestBatches)) as ProcessForceUdoChildBeanSerializer<QualityControlTestBatches, IQualityControlTestBatches>;
            // Add and SetCurrentLine(Count - 1) select the appended row; with an empty Batches
            // table Count becomes 1 and index 0 is made current before FillNew fills it.
            instance.Batches.Add();
            instance.Batches.SetCurrentLine(instance.Batches.Count - 1);
            modelSerializer.FillNew(instance.Batches, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(instance.Batches));
        }
        /// <summary>
        /// Replaces a Batches line found by U_LineNum with the request model.
        /// </summary>
        [ODataRoute("({DocEntry})/Batches({BatchesLineNum})")]
        [HttpPut]
        public IHttpActionResult PutQualityControlTestBatches([FromODataUri] int DocEntry, [FromODataUri] int BatchesLineNum, QualityControlTestBatches model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestBatches)) as ProcessForceUdoChildBeanSerializer<QualityControlTestBatches, IQualityControlTestBatches>;
            var childModel = instance.Batches.FirstOrDefault((item) =>
                            BatchesLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("Batches not found", "Batches not found");
            // The serializer copies the request model onto the found bean, and only then is the
            // parent passed to the controller's Update.
            modelSerializer.Update(childModel, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Partially updates a Batches line by merging the DeepDelta into the line's current
        /// values.
        /// </summary>
        [ODataRoute("({DocEntry})/Batches({BatchesLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchQualityControlTestBatches([FromODataUri] int DocEntry, [FromODataUri] int BatchesLineNum, DeepDelta<QualityControlTestBatches> model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestBatches)) as ProcessForceUdoChildBeanSerializer<QualityControlTestBatches, IQualityControlTestBatches>;
            var childModel = instance.Batches.FirstOrDefault((item) =>
                            BatchesLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("Batches", "Batches");
            var modelToPatch = modelSerializer.ToModel(childModel);
            // Because the delta is applied to a model built from the current bean, a PATCH that
            // sends only one property keeps every other Batches value as it was.
            model.Patch(modelToPatch);
            modelSerializer.Update(childModel, modelToPatch);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Deletes a Batches line; the response carries no content on success.
        /// </summary>
        [ODataRoute("({DocEntry})/Batches({BatchesLineNum})")]
        [HttpDelete]
        public IHttpActionResult DeleteQualityControlTestBatches([FromODataUri] int DocEntry, [FromODataUri] int BatchesLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // Only a row whose U_LineNum matches and whose IsRowFilled is true qualifies, and its
            // CurrentPosition, not the line number, selects the row to remove.
            var childModel = ((instance.Batches as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((childBean) =>
                ((childBean as IQualityControlTestBatches).U_LineNum == BatchesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled())));
        
            if (childModel != null)
            {
                var position = (childModel as IAdvancedUDOChildBean).CurrentPosition;
                instance.Batches.DelRowAtPos(position);
            }
            else
            {
                // The NotFoundException text here is the generic udo, not the Batches collection
                // name used by the GET and PATCH handlers.
                throw new NotFoundException("udo", "udo");
            }
            Update(instance);
            return Ok();
        }
        #endregion
        
        #region QualityControlTestSerialNumbers
        /// <summary>
        /// Lists SerialNumbers lines; since the list is built in memory before EnableQuery runs,
        /// $top or $filter shrink the response but not the work of loading and converting the
        /// parent.
        /// </summary>
        [ODataRoute("({DocEntry})/SerialNumbers")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public IQueryable<QualityControlTestSerialNumbers> GetQualityControlTestSerialNumbers([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            return model.SerialNumbers.AsQueryable();
        }
        /// <summary>
        /// Returns one SerialNumbers line, for example QualityControlTest2(12)/SerialNumbers(4),
        /// from the converted parent model.
        /// </summary>
        [ODataRoute("({DocEntry})/SerialNumbers({SerialNumbersLineNum})")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public SingleResult<QualityControlTestSerialNumbers> GetQualityControlTestSerialNumbers([FromODataUri] int DocEntry, [FromODataUri] int SerialNumbersLineNum)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // The lambda compares the route value with each model's U_LineNum, so the key a client
            // uses is the stored line number, not a list index.
            var result = model.SerialNumbers.FirstOrDefault(item => SerialNumbersLineNum == item.U_LineNum);
            if (result == null) throw new NotFoundException("SerialNumbers", "SerialNumbers");
            return SingleResult.Create(new List<QualityControlTestSerialNumbers> { result }.AsQueryable());
        }
        /// <summary>
        /// Creates a SerialNumbers line from the request body and returns the created line.
        /// </summary>
        [ODataRoute("({DocEntry})/SerialNumbers")]
        [HttpPost]
        public IHttpActionResult PostQualityControlTestSerialNumbers([FromODataUri] int DocEntry, QualityControlTestSerialNumbers model)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestSerialNumbers)) as ProcessForceUdoChildBeanSerializer<QualityControlTestSerialNumbers, IQualityControlTestSerialNumbers>;
            // The new row is appended and made current before FillNew; in the reverse order
            // FillNew would see whichever row was current before, so the request values could land
            // on an existing line.
            instance.SerialNumbers.Add();
            instance.SerialNumbers.SetCurrentLine(instance.SerialNumbers.Count - 1);
            modelSerializer.FillNew(instance.SerialNumbers, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(instance.SerialNumbers));
        }
        /// <summary>
        /// Replaces a SerialNumbers line found by U_LineNum.
        /// </summary>
        [ODataRoute("({DocEntry})/SerialNumbers({SerialNumbersLineNum})")]
        [HttpPut]
        public IHttpActionResult PutQualityControlTestSerialNumbers([FromODataUri] int DocEntry, [FromODataUri] int SerialNumbersLineNum, QualityControlTestSerialNumbers model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestSerialNumbers)) as ProcessForceUdoChildBeanSerializer<QualityControlTestSerialNumbers, IQualityControlTestSerialNumbers>;
            // This lookup checks only the line number; it has no IsRowFilled condition like the
            // one in the DELETE handler.
            var childModel = instance.SerialNumbers.FirstOrDefault((item) =>
                            SerialNumbersLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("SerialNumbers not found", "SerialNumbers not found");
            modelSerializer.Update(childModel, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Partially updates a SerialNumbers line from a DeepDelta body.
        /// </summary>
        [ODataRoute("({DocEntry})/SerialNumbers({SerialNumbersLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchQualityControlTestSerialNumbers([FromODataUri] int DocEntry, [FromODataUri] int SerialNumbersLineNum, DeepDelta<QualityControlTestSerialNumbers> model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestSerialNumbers)) as ProcessForceUdoChildBeanSerializer<QualityControlTestSerialNumbers, IQualityControlTestSerialNumbers>;
            var childModel = instance.SerialNumbers.FirstOrDefault((item) =>
                            SerialNumbersLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("SerialNumbers", "SerialNumbers");
            var modelToPatch = modelSerializer.ToModel(childModel);
            // Patch copies only the properties recorded in the DeepDelta onto modelToPatch, which
            // already holds the line's current values.
            model.Patch(modelToPatch);
            modelSerializer.Update(childModel, modelToPatch);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Deletes a SerialNumbers line by U_LineNum and answers with an empty 200.
        /// </summary>
        [ODataRoute("({DocEntry})/SerialNumbers({SerialNumbersLineNum})")]
        [HttpDelete]
        public IHttpActionResult DeleteQualityControlTestSerialNumbers([FromODataUri] int DocEntry, [FromODataUri] int SerialNumbersLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // The first filled child with the requested line number wins; if none qualifies,
            // childModel stays null and the else branch throws.
            var childModel = ((instance.SerialNumbers as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((childBean) =>
                ((childBean as IQualityControlTestSerialNumbers).U_LineNum == SerialNumbersLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled())));
        
            if (childModel != null)
            {
                var position = (childModel as IAdvancedUDOChildBean).CurrentPosition;
                // The row is removed on the SerialNumbers collection using the position read from
                // the matched child bean.
                instance.SerialNumbers.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // The parent is submitted only after removal; a missing line ends the request in the
            // throw above without calling Update.
            Update(instance);
            return Ok();
        }
        #endregion
        
        #region QualityControlTestDefects
        /// <summary>
        /// Lists Defects lines, for example QualityControlTest2(12)/Defects, with expansion limited
        /// to ten levels by EnableQuery.
        /// </summary>
        [ODataRoute("({DocEntry})/Defects")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public IQueryable<QualityControlTestDefects> GetQualityControlTestDefects([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            return model.Defects.AsQueryable();
        }
        /// <summary>
        /// Returns one Defects line chosen by its U_LineNum, for example Defects(2).
        /// </summary>
        [ODataRoute("({DocEntry})/Defects({DefectsLineNum})")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public SingleResult<QualityControlTestDefects> GetQualityControlTestDefects([FromODataUri] int DocEntry, [FromODataUri] int DefectsLineNum)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // A null result here means no converted Defects row carries that line number; it is
            // turned into NotFoundException below.
            var result = model.Defects.FirstOrDefault(item => DefectsLineNum == item.U_LineNum);
            if (result == null) throw new NotFoundException("Defects", "Defects");
            return SingleResult.Create(new List<QualityControlTestDefects> { result }.AsQueryable());
        }
        /// <summary>
        /// Adds a Defects line from the request body and echoes the created line.
        /// </summary>
        [ODataRoute("({DocEntry})/Defects")]
        [HttpPost]
        public IHttpActionResult PostQualityControlTestDefects([FromODataUri] int DocEntry, QualityControlTestDefects model)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestDefects)) as ProcessForceUdoChildBeanSerializer<QualityControlTestDefects, IQualityControlTestDefects>;
            // Count is read after Add, so Count - 1 points at the row just appended; with five
            // rows before, the new row is index 5.
            instance.Defects.Add();
            instance.Defects.SetCurrentLine(instance.Defects.Count - 1);
            modelSerializer.FillNew(instance.Defects, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(instance.Defects));
        }
        /// <summary>
        /// Replaces a Defects line with the full request model.
        /// </summary>
        [ODataRoute("({DocEntry})/Defects({DefectsLineNum})")]
        [HttpPut]
        public IHttpActionResult PutQualityControlTestDefects([FromODataUri] int DocEntry, [FromODataUri] int DefectsLineNum, QualityControlTestDefects model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestDefects)) as ProcessForceUdoChildBeanSerializer<QualityControlTestDefects, IQualityControlTestDefects>;
            var childModel = instance.Defects.FirstOrDefault((item) =>
                            DefectsLineNum == item.U_LineNum);
            // Reached when no Defects bean has the requested U_LineNum; the parent is left
            // unmodified and Update is not called.
            if (childModel == null) throw new NotFoundException("Defects not found", "Defects not found");
            modelSerializer.Update(childModel, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Partially updates a Defects line, merging the sent properties into its current values.
        /// </summary>
        [ODataRoute("({DocEntry})/Defects({DefectsLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchQualityControlTestDefects([FromODataUri] int DocEntry, [FromODataUri] int DefectsLineNum, DeepDelta<QualityControlTestDefects> model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestDefects)) as ProcessForceUdoChildBeanSerializer<QualityControlTestDefects, IQualityControlTestDefects>;
            var childModel = instance.Defects.FirstOrDefault((item) =>
                            DefectsLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("Defects", "Defects");
            // The model to patch is a fresh conversion of the bean, so properties absent from the
            // request body keep the values read here.
            var modelToPatch = modelSerializer.ToModel(childModel);
            model.Patch(modelToPatch);
            modelSerializer.Update(childModel, modelToPatch);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Deletes a Defects line by U_LineNum; success returns 200 with no body.
        /// </summary>
        [ODataRoute("({DocEntry})/Defects({DefectsLineNum})")]
        [HttpDelete]
        public IHttpActionResult DeleteQualityControlTestDefects([FromODataUri] int DocEntry, [FromODataUri] int DefectsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // The casts inside the predicate read each child both as a Defects line, for
            // U_LineNum, and as an advanced child bean, for IsRowFilled.
            var childModel = ((instance.Defects as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((childBean) =>
                ((childBean as IQualityControlTestDefects).U_LineNum == DefectsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled())));
        
            if (childModel != null)
            {
                var position = (childModel as IAdvancedUDOChildBean).CurrentPosition;
                // DelRowAtPos removes the row at the position reported by the matched bean, which
                // can differ from DefectsLineNum.
                instance.Defects.DelRowAtPos(position);
            }
            else
            {
                // Thrown when no filled Defects row has the requested line number; the message is
                // the generic udo text.
                throw new NotFoundException("udo", "udo");
            }
            Update(instance);
            return Ok();
        }
        #endregion
        
        #region QualityControlTestResources
        /// <summary>
        /// Lists Resources lines, for example QualityControlTest2(12)/Resources, from the converted
        /// parent.
        /// </summary>
        [ODataRoute("({DocEntry})/Resources")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public IQueryable<QualityControlTestResources> GetQualityControlTestResources([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            return model.Resources.AsQueryable();
        }
        /// <summary>
        /// Returns one Resources line such as Resources(1), matched on U_LineNum.
        /// </summary>
        [ODataRoute("({DocEntry})/Resources({ResourcesLineNum})")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public SingleResult<QualityControlTestResources> GetQualityControlTestResources([FromODataUri] int DocEntry, [FromODataUri] int ResourcesLineNum)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // Only the first row with the requested U_LineNum is returned, even if several match.
            var result = model.Resources.FirstOrDefault(item => ResourcesLineNum == item.U_LineNum);
            if (result == null) throw new NotFoundException("Resources", "Resources");
            return SingleResult.Create(new List<QualityControlTestResources> { result }.AsQueryable());
        }
        /// <summary>
        /// Adds a Resources line built from the request body and returns the created line.
        /// </summary>
        [ODataRoute("({DocEntry})/Resources")]
        [HttpPost]
        public IHttpActionResult PostQualityControlTestResources([FromODataUri] int DocEntry, QualityControlTestResources model)
        {
        
            var instance = GetObjectInstance(DocEntry);
            // The write handlers in this section share this cast, so the serializer registered for
            // IQualityControlTestResources must be of the stated generic type.
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestResources)) as ProcessForceUdoChildBeanSerializer<QualityControlTestResources, IQualityControlTestResources>;
            instance.Resources.Add();
            instance.Resources.SetCurrentLine(instance.Resources.Count - 1);
            // FillNew fills the row selected just above, the newly appended one.
            modelSerializer.FillNew(instance.Resources, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(instance.Resources));
        }
        /// <summary>
        /// Replaces a Resources line found by U_LineNum.
        /// </summary>
        [ODataRoute("({DocEntry})/Resources({ResourcesLineNum})")]
        [HttpPut]
        public IHttpActionResult PutQualityControlTestResources([FromODataUri] int DocEntry, [FromODataUri] int ResourcesLineNum, QualityControlTestResources model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestResources)) as ProcessForceUdoChildBeanSerializer<QualityControlTestResources, IQualityControlTestResources>;
            var childModel = instance.Resources.FirstOrDefault((item) =>
                            ResourcesLineNum == item.U_LineNum);
            // No matching Resources bean ends the request here with a not found message before
            // anything is written.
            if (childModel == null) throw new NotFoundException("Resources not found", "Resources not found");
            modelSerializer.Update(childModel, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Partially updates a Resources line from a DeepDelta body.
        /// </summary>
        [ODataRoute("({DocEntry})/Resources({ResourcesLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchQualityControlTestResources([FromODataUri] int DocEntry, [FromODataUri] int ResourcesLineNum, DeepDelta<QualityControlTestResources> model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestResources)) as ProcessForceUdoChildBeanSerializer<QualityControlTestResources, IQualityControlTestResources>;
            var childModel = instance.Resources.FirstOrDefault((item) =>
                            ResourcesLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("Resources", "Resources");
            var modelToPatch = modelSerializer.ToModel(childModel);
            // The delta is merged into the converted current line before the serializer writes it
            // back, so fields the client left out are not reset.
            model.Patch(modelToPatch);
            modelSerializer.Update(childModel, modelToPatch);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Deletes a Resources line by U_LineNum.
        /// </summary>
        [ODataRoute("({DocEntry})/Resources({ResourcesLineNum})")]
        [HttpDelete]
        public IHttpActionResult DeleteQualityControlTestResources([FromODataUri] int DocEntry, [FromODataUri] int ResourcesLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var childModel = ((instance.Resources as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((childBean) =>
                ((childBean as IQualityControlTestResources).U_LineNum == ResourcesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled())));
        
            if (childModel != null)
            {
                // The position comes from the matched bean itself, so the removal targets the same
                // row the search found, not an index computed from the line number.
                var position = (childModel as IAdvancedUDOChildBean).CurrentPosition;
                instance.Resources.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            Update(instance);
            return Ok();
        }
        #endregion
        
        #region QualityControlTestItems
        /// <summary>
        /// Lists Items lines, for example QualityControlTest2(12)/Items, with OData query options
        /// applied in memory.
        /// </summary>
        [ODataRoute("({DocEntry})/Items")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public IQueryable<QualityControlTestItems> GetQualityControlTestItems([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            return model.Items.AsQueryable();
        }
        /// <summary>
        /// Returns one Items line such as Items(10), where 10 is a U_LineNum value, not an index.
        /// </summary>
        [ODataRoute("({DocEntry})/Items({ItemsLineNum})")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public SingleResult<QualityControlTestItems> GetQualityControlTestItems([FromODataUri] int DocEntry, [FromODataUri] int ItemsLineNum)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // FirstOrDefault gives null when no Items row has that line number, leading to the
            // NotFoundException below.
            var result = model.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (result == null) throw new NotFoundException("Items", "Items");
            return SingleResult.Create(new List<QualityControlTestItems> { result }.AsQueryable());
        }
        /// <summary>
        /// Adds an Items line from the request body and returns the created line.
        /// </summary>
        [ODataRoute("({DocEntry})/Items")]
        [HttpPost]
        public IHttpActionResult PostQualityControlTestItems([FromODataUri] int DocEntry, QualityControlTestItems model)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestItems)) as ProcessForceUdoChildBeanSerializer<QualityControlTestItems, IQualityControlTestItems>;
            // After Add, the last index Count - 1 is the appended row; with no rows before, it is
            // index 0.
            instance.Items.Add();
            instance.Items.SetCurrentLine(instance.Items.Count - 1);
            modelSerializer.FillNew(instance.Items, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(instance.Items));
        }
        /// <summary>
        /// Replaces an Items line with the full request model.
        /// </summary>
        [ODataRoute("({DocEntry})/Items({ItemsLineNum})")]
        [HttpPut]
        public IHttpActionResult PutQualityControlTestItems([FromODataUri] int DocEntry, [FromODataUri] int ItemsLineNum, QualityControlTestItems model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestItems)) as ProcessForceUdoChildBeanSerializer<QualityControlTestItems, IQualityControlTestItems>;
            var childModel = instance.Items.FirstOrDefault((item) =>
                            ItemsLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("Items not found", "Items not found");
            // The full model is written onto the found bean before the parent Update.
            modelSerializer.Update(childModel, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Partially updates an Items line, keeping values the body does not mention.
        /// </summary>
        [ODataRoute("({DocEntry})/Items({ItemsLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchQualityControlTestItems([FromODataUri] int DocEntry, [FromODataUri] int ItemsLineNum, DeepDelta<QualityControlTestItems> model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestItems)) as ProcessForceUdoChildBeanSerializer<QualityControlTestItems, IQualityControlTestItems>;
            var childModel = instance.Items.FirstOrDefault((item) =>
                            ItemsLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("Items", "Items");
            var modelToPatch = modelSerializer.ToModel(childModel);
            // Patch changes only the properties carried in the DeepDelta; the serializer then
            // writes the whole merged model back to the bean.
            model.Patch(modelToPatch);
            modelSerializer.Update(childModel, modelToPatch);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Deletes an Items line by U_LineNum and answers 200 with no content.
        /// </summary>
        [ODataRoute("({DocEntry})/Items({ItemsLineNum})")]
        [HttpDelete]
        public IHttpActionResult DeleteQualityControlTestItems([FromODataUri] int DocEntry, [FromODataUri] int ItemsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var childModel = ((instance.Items as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((childBean) =>
                ((childBean as IQualityControlTestItems).U_LineNum == ItemsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled())));
        
            if (childModel != null)
            {
                // The matched row's CurrentPosition is what DelRowAtPos needs; the line number is
                // used only to find that row.
                var position = (childModel as IAdvancedUDOChildBean).CurrentPosition;
                instance.Items.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            Update(instance);
            return Ok();
        }
        #endregion
        
        #region QualityControlTestAttachments
        /// <summary>
        /// Lists Attachments lines of one document, for example
        /// QualityControlTest2(12)/Attachments.
        /// </summary>
        [ODataRoute("({DocEntry})/Attachments")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public IQueryable<QualityControlTestAttachments> GetQualityControlTestAttachments([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            return model.Attachments.AsQueryable();
        }
        /// <summary>
        /// Returns one Attachments line by U_LineNum, for example Attachments(0).
        /// </summary>
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public SingleResult<QualityControlTestAttachments> GetQualityControlTestAttachments([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // The match runs over converted models, so a line is found by its line number whatever
            // its place in the list.
            var result = model.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (result == null) throw new NotFoundException("Attachments", "Attachments");
            return SingleResult.Create(new List<QualityControlTestAttachments> { result }.AsQueryable());
        }
        /// <summary>
        /// Adds an Attachments line from the request body and returns the created line.
        /// </summary>
        [ODataRoute("({DocEntry})/Attachments")]
        [HttpPost]
        public IHttpActionResult PostQualityControlTestAttachments([FromODataUri] int DocEntry, QualityControlTestAttachments model)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestAttachments)) as ProcessForceUdoChildBeanSerializer<QualityControlTestAttachments, IQualityControlTestAttachments>;
            // Appending and then selecting index Count - 1 makes the new row current, so FillNew
            // fills it and ToModel later reads it.
            instance.Attachments.Add();
            instance.Attachments.SetCurrentLine(instance.Attachments.Count - 1);
            modelSerializer.FillNew(instance.Attachments, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(instance.Attachments));
        }
        /// <summary>
        /// Replaces an Attachments line found by U_LineNum.
        /// </summary>
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        [HttpPut]
        public IHttpActionResult PutQualityControlTestAttachments([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum, QualityControlTestAttachments model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestAttachments)) as ProcessForceUdoChildBeanSerializer<QualityControlTestAttachments, IQualityControlTestAttachments>;
            var childModel = instance.Attachments.FirstOrDefault((item) =>
                            AttachmentsLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("Attachments not found", "Attachments not found");
            // The request model is copied onto the matched bean; the response is then converted
            // from that bean after the parent Update.
            modelSerializer.Update(childModel, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Partially updates an Attachments line from a DeepDelta body.
        /// </summary>
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchQualityControlTestAttachments([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum, DeepDelta<QualityControlTestAttachments> model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestAttachments)) as ProcessForceUdoChildBeanSerializer<QualityControlTestAttachments, IQualityControlTestAttachments>;
            var childModel = instance.Attachments.FirstOrDefault((item) =>
                            AttachmentsLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("Attachments", "Attachments");
            var modelToPatch = modelSerializer.ToModel(childModel);
            // The delta is applied to a copy holding the current values, so unsent Attachments
            // properties survive the write back.
            model.Patch(modelToPatch);
            modelSerializer.Update(childModel, modelToPatch);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Deletes an Attachments line by U_LineNum.
        /// </summary>
        [ODataRoute("({DocEntry})/Attachments({AttachmentsLineNum})")]
        [HttpDelete]
        public IHttpActionResult DeleteQualityControlTestAttachments([FromODataUri] int DocEntry, [FromODataUri] int AttachmentsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var childModel = ((instance.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((childBean) =>
                ((childBean as IQualityControlTestAttachments).U_LineNum == AttachmentsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled())));
        
            if (childModel != null)
            {
                // The row is removed at the position reported by the matched bean, after the line
                // number and IsRowFilled checks passed.
                var position = (childModel as IAdvancedUDOChildBean).CurrentPosition;
                instance.Attachments.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Update receives the parent without the removed line; the response carries no body,
            // so a client must list the collection again to see the remaining lines.
            Update(instance);
            return Ok();
        }
        #endregion
        
        #region QualityControlTestItemProperties
        /// <summary>
        /// Lists ItemProperties lines, for example QualityControlTest2(12)/ItemProperties.
        /// </summary>
        [ODataRoute("({DocEntry})/ItemProperties")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public IQueryable<QualityControlTestItemProperties> GetQualityControlTestItemProperties([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            return model.ItemProperties.AsQueryable();
        }
        /// <summary>
        /// Returns one ItemProperties line such as ItemProperties(6), matched on U_LineNum.
        /// </summary>
        [ODataRoute("({DocEntry})/ItemProperties({ItemPropertiesLineNum})")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public SingleResult<QualityControlTestItemProperties> GetQualityControlTestItemProperties([FromODataUri] int DocEntry, [FromODataUri] int ItemPropertiesLineNum)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // No matching ItemProperties row yields null and then NotFoundException with the
            // collection name.
            var result = model.ItemProperties.FirstOrDefault(item => ItemPropertiesLineNum == item.U_LineNum);
            if (result == null) throw new NotFoundException("ItemProperties", "ItemProperties");
            return SingleResult.Create(new List<QualityControlTestItemProperties> { result }.AsQueryable());
        }
        /// <summary>
        /// Adds an ItemProperties line from the request body and returns it.
        /// </summary>
        [ODataRoute("({DocEntry})/ItemProperties")]
        [HttpPost]
        public IHttpActionResult PostQualityControlTestItemProperties([FromODataUri] int DocEntry, QualityControlTestItemProperties model)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestItemProperties)) as ProcessForceUdoChildBeanSerializer<QualityControlTestItemProperties, IQualityControlTestItemProperties>;
            // The row is appended and selected as index Count - 1 before FillNew, so the new
            // values go into the new row.
            instance.ItemProperties.Add();
            instance.ItemProperties.SetCurrentLine(instance.ItemProperties.Count - 1);
            modelSerializer.FillNew(instance.ItemProperties, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(instance.ItemProperties));
        }
        /// <summary>
        /// Replaces an ItemProperties line with the full request model.
        /// </summary>
        [ODataRoute("({DocEntry})/ItemProperties({ItemPropertiesLineNum})")]
        [HttpPut]
        public IHttpActionResult PutQualityControlTestItemProperties([FromODataUri] int DocEntry, [FromODataUri] int ItemPropertiesLineNum, QualityControlTestItemProperties model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestItemProperties)) as ProcessForceUdoChildBeanSerializer<QualityControlTestItemProperties, IQualityControlTestItemProperties>;
            var childModel = instance.ItemProperties.FirstOrDefault((item) =>
                            ItemPropertiesLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("ItemProperties not found", "ItemProperties not found");
            // The serializer's Update writes the request model onto the bean found by line number.
            modelSerializer.Update(childModel, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Partially updates an ItemProperties line, merging the sent properties into its current
        /// values.
        /// </summary>
        [ODataRoute("({DocEntry})/ItemProperties({ItemPropertiesLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchQualityControlTestItemProperties([FromODataUri] int DocEntry, [FromODataUri] int ItemPropertiesLineNum, DeepDelta<QualityControlTestItemProperties> model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestItemProperties)) as ProcessForceUdoChildBeanSerializer<QualityControlTestItemProperties, IQualityControlTestItemProperties>;
            var childModel = instance.ItemProperties.FirstOrDefault((item) =>
                            ItemPropertiesLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("ItemProperties", "ItemProperties");
            var modelToPatch = modelSerializer.ToModel(childModel);
            // Patch runs after ToModel and before Update; moving it after Update would leave the
            // bean unchanged by the request.
            model.Patch(modelToPatch);
            modelSerializer.Update(childModel, modelToPatch);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Deletes an ItemProperties line by U_LineNum.
        /// </summary>
        [ODataRoute("({DocEntry})/ItemProperties({ItemPropertiesLineNum})")]
        [HttpDelete]
        public IHttpActionResult DeleteQualityControlTestItemProperties([FromODataUri] int DocEntry, [FromODataUri] int ItemPropertiesLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            var childModel = ((instance.ItemProperties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((childBean) =>
                ((childBean as IQualityControlTestItemProperties).U_LineNum == ItemPropertiesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled())));
        
            if (childModel != null)
            {
                var position = (childModel as IAdvancedUDOChildBean).CurrentPosition;
                // The position reported by the matched child bean selects the row that DelRowAtPos
                // removes.
                instance.ItemProperties.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            Update(instance);
            return Ok();
        }
        #endregion
        
        #region QualityControlTestMultipleTestResults
        /// <summary>
        /// Lists MultipleTestResults lines, for example
        /// QualityControlTest2(12)/MultipleTestResults.
        /// </summary>
        [ODataRoute("({DocEntry})/MultipleTestResults")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public IQueryable<QualityControlTestMultipleTestResults> GetQualityControlTestMultipleTestResults([FromODataUri] int DocEntry)
        {
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            return model.MultipleTestResults.AsQueryable();
        }
        /// <summary>
        /// Returns one MultipleTestResults line by U_LineNum, for example MultipleTestResults(3).
        /// </summary>
        [ODataRoute("({DocEntry})/MultipleTestResults({MultipleTestResultsLineNum})")]
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        public SingleResult<QualityControlTestMultipleTestResults> GetQualityControlTestMultipleTestResults([FromODataUri] int DocEntry, [FromODataUri] int MultipleTestResultsLineNum)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var model = Serializer.ToModel(instance);
            // Only the first converted row with the requested line number is returned.
            var result = model.MultipleTestResults.FirstOrDefault(item => MultipleTestResultsLineNum == item.U_LineNum);
            if (result == null) throw new NotFoundException("MultipleTestResults", "MultipleTestResults");
            return SingleResult.Create(new List<QualityControlTestMultipleTestResults> { result }.AsQueryable());
        }
        /// <summary>
        /// Adds a MultipleTestResults line from the request body and returns the created line.
        /// </summary>
        [ODataRoute("({DocEntry})/MultipleTestResults")]
        [HttpPost]
        public IHttpActionResult PostQualityControlTestMultipleTestResults([FromODataUri] int DocEntry, QualityControlTestMultipleTestResults model)
        {
        
            var instance = GetObjectInstance(DocEntry);
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestMultipleTestResults)) as ProcessForceUdoChildBeanSerializer<QualityControlTestMultipleTestResults, IQualityControlTestMultipleTestResults>;
            // Add and SetCurrentLine(Count - 1) select the appended row, so FillNew and the later
            // ToModel both act on it.
            instance.MultipleTestResults.Add();
            instance.MultipleTestResults.SetCurrentLine(instance.MultipleTestResults.Count - 1);
            modelSerializer.FillNew(instance.MultipleTestResults, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(instance.MultipleTestResults));
        }
        /// <summary>
        /// Replaces a MultipleTestResults line with the full request model.
        /// </summary>
        [ODataRoute("({DocEntry})/MultipleTestResults({MultipleTestResultsLineNum})")]
        [HttpPut]
        public IHttpActionResult PutQualityControlTestMultipleTestResults([FromODataUri] int DocEntry, [FromODataUri] int MultipleTestResultsLineNum, QualityControlTestMultipleTestResults model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestMultipleTestResults)) as ProcessForceUdoChildBeanSerializer<QualityControlTestMultipleTestResults, IQualityControlTestMultipleTestResults>;
            var childModel = instance.MultipleTestResults.FirstOrDefault((item) =>
                            MultipleTestResultsLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("MultipleTestResults not found", "MultipleTestResults not found");
            // The request model is written onto the matched bean, and the parent is then handed to
            // Update.
            modelSerializer.Update(childModel, model);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Partially updates a MultipleTestResults line from a DeepDelta body.
        /// </summary>
        [ODataRoute("({DocEntry})/MultipleTestResults({MultipleTestResultsLineNum})")]
        [HttpPatch]
        public IHttpActionResult PatchQualityControlTestMultipleTestResults([FromODataUri] int DocEntry, [FromODataUri] int MultipleTestResultsLineNum, DeepDelta<QualityControlTestMultipleTestResults> model)
        {
            var instance = GetObjectInstance(DocEntry);
        
            var modelSerializer = GetService<ISerializerHandler>().Get(typeof(IQualityControlTestMultipleTestResults)) as ProcessForceUdoChildBeanSerializer<QualityControlTestMultipleTestResults, IQualityControlTestMultipleTestResults>;
            var childModel = instance.MultipleTestResults.FirstOrDefault((item) =>
                            MultipleTestResultsLineNum == item.U_LineNum);
            if (childModel == null) throw new NotFoundException("MultipleTestResults", "MultipleTestResults");
            var modelToPatch = modelSerializer.ToModel(childModel);
            // Applying the delta to the converted current line keeps every property the caller did
            // not send.
            model.Patch(modelToPatch);
            modelSerializer.Update(childModel, modelToPatch);
            Update(instance);
            return Ok(modelSerializer.ToModel(childModel));
        }
        /// <summary>
        /// Deletes a MultipleTestResults line by U_LineNum.
        /// </summary>
        [ODataRoute("({DocEntry})/MultipleTestResults({MultipleTestResultsLineNum})")]
        [HttpDelete]
        public IHttpActionResult DeleteQualityControlTestMultipleTestResults([FromODataUri] int DocEntry, [FromODataUri] int MultipleTestResultsLineNum)
        {
            var instance = GetObjectInstance(DocEntry);
            // A row qualifies only when both its line number matches and IsRowFilled is true;
            // otherwise the else branch throws the udo not found error.
            var childModel = ((instance.MultipleTestResults as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((childBean) =>
                ((childBean as IQualityControlTestMultipleTestResults).U_LineNum == MultipleTestResultsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled())));
        
            if (childModel != null)
            {
                var position = (childModel as IAdvancedUDOChildBean).CurrentPosition;
                instance.MultipleTestResults.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            Update(instance);
            // The parent has been passed to Update by this point; the response is an empty 200.
            return Ok();
        }
        #endregion
    }
}
