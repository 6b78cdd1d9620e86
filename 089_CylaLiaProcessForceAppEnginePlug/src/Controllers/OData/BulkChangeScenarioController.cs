/*
 * Exposes a bulk change scenario object over OData, with ten child line collections, each
 * reachable under the scenario's Code through routes to read, create, replace, patch and delete
 * rows. Every action first loads the whole scenario through GetObjectInstance and works on one
 * child collection of it. Writes then save the whole scenario with Update. Reads turn the scenario
 * into a model with the controller's Serializer and pick rows from it. Writes instead fetch a
 * child-specific serializer from the ISerializerHandler service, keyed by the child interface
 * type. Rows are addressed by their stored U_LineNum value, not their position; only the delete
 * path turns that value into a position.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    #region using

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;

    #endregion

    /// <summary>
    /// The prefix resolves to the literal "BulkChangeScenario", so every route below is reached as
    /// BulkChangeScenario('key')/Segment or BulkChangeScenario('key')/Segment(n). The generic
    /// arguments pair the model class with the persisted object's interface and make string the key
    /// type, which matches the Code parameter taken by every action.
    /// </summary>
    [ODataRoutePrefix(nameof(BulkChangeScenario))]
    public class BulkChangeScenarioController :
        ProcessForceODataController<BulkChangeScenario, IBulkChangeScenario, string>
    {
        /// <summary>
        /// These four overrides are the only per-entity settings this controller gives its base
        /// class. The table literal is used exactly as written. KeyName holds the same name that
        /// every route below uses for its key segment.
        /// </summary>
        protected override string TableName => "@CT_PF_OBCS";
        /// <summary>
        /// Name of keys column in SAP table
        /// </summary>
        protected override string KeyName { get; } = "Code";

        /// <summary>
        /// SAP Object Type
        /// </summary>
        protected override string ObjectType => "BulkChangeScenario";

        /// <summary>
        /// Version of UDO
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.LastVersion;


        #region FilterItems
        /// <summary>
        /// Serializes the whole scenario, including all ten child collections, and then returns
        /// only its FilterItems list. EnableQuery applies the client's OData query options to that
        /// in-memory list afterwards, allowing expansions up to ten levels deep. For example,
        /// BulkChangeScenario('S1')/FilterItems returns every filter item row of scenario S1.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/FilterItems")]
        public IQueryable<BulkChangeScenarioFilterItems> GetBulkChangeScenarioFilterItems([FromODataUri] string Code)
        {
            // FromODataUri parses the OData literal in the URL, so Code arrives without the quotes
            // that surround a string key.
            var objectInstance = this.GetObjectInstance(Code);
            return (Serializer.ToModel(objectInstance).FilterItems).AsQueryable();
        }


        /// <summary>
        /// Finds one filter item by its stored U_LineNum, not by its index. For rows whose
        /// U_LineNum values are 1, 2 and 5, FilterItems(5) returns the third row, while
        /// FilterItems(3) matches nothing. The match is wrapped in a one-element SingleResult so
        /// EnableQuery can still apply query options to a single entity.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/FilterItems({FilterItemsLineNum})")]
        public SingleResult<BulkChangeScenarioFilterItems> GetBulkChangeScenarioFilterItems([FromODataUri] string Code, [FromODataUri] int FilterItemsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            // With FirstOrDefault, if two rows carry the same U_LineNum, only the first in list
            // order is returned.
            var FilterItems = Serializer.ToModel(objectInstance).FilterItems.FirstOrDefault(item => FilterItemsLineNum == item.U_LineNum);
            if (FilterItems == null)
            {
                // Thrown when no row carries the requested U_LineNum; the same text is passed for
                // both constructor arguments.
                throw new NotFoundException("FilterItems", "FilterItems");
            }
            return SingleResult.Create(new List<BulkChangeScenarioFilterItems> { FilterItems }.AsQueryable());
        }

        /// <summary>
        /// Appends a new filter item to the scenario and fills it from the request body. FillNew
        /// receives the whole collection, not a row, and SetCurrentLine is the only step that
        /// selects the new row. Add, SetCurrentLine and FillNew must therefore stay in this order.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/FilterItems")]
        public IHttpActionResult PostBulkChangeScenarioFilterItems([FromODataUri] string Code, BulkChangeScenarioFilterItems model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            // Looks up the child serializer by the child interface type, then casts it with as to
            // the generic serializer for this model and interface pair.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterItems)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterItems, IBulkChangeScenarioFilterItems>;
            objectInstance.FilterItems.Add();
            objectInstance.FilterItems.SetCurrentLine(objectInstance.FilterItems.Count - 1);
            serializer.FillNew(objectInstance.FilterItems, model);
            // Saves the whole scenario, not just the new row, after the row has been filled.
            this.Update(objectInstance);

            // The response is built from the collection after Update has run, with the added row
            // still set as its current line.
            return Ok(serializer.ToModel(objectInstance.FilterItems));
        }

        /// <summary>
        /// Replaces the filter item found by U_LineNum with the body model, then saves the
        /// scenario. The full model is handed to serializer.Update as received, with no merge
        /// against the row's current values; PATCH below is the merging variant.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/FilterItems({FilterItemsLineNum})")]
        public IHttpActionResult PutBulkChangeScenarioFilterItems([FromODataUri] string Code, [FromODataUri] int FilterItemsLineNum, BulkChangeScenarioFilterItems model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterItems)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterItems, IBulkChangeScenarioFilterItems>;
            // Unlike the GET above, this search runs over the rows of the loaded object itself, so
            // dest is a live row and not a model copy. serializer.Update writes into it, and
            // this.Update then saves it with the scenario.
            var dest = objectInstance.FilterItems.FirstOrDefault(item => FilterItemsLineNum == item.U_LineNum);
            if (dest == null)
            {
                // The not-found text here differs from the one used by the GET and PATCH actions
                // for the same collection.
                throw new NotFoundException("FilterItems not found", "FilterItems not found");
            }
            serializer.Update(dest, model);
            this.Update(objectInstance);

            // The returned model is read back from the row after the save, not echoed from the
            // request.
            return Ok(serializer.ToModel(dest));
        }

        /// <summary>
        /// Applies a partial change to one filter item in three steps. The current row is turned
        /// into a model, the delta is patched onto that model, and the merged model is written
        /// back. Fields the delta does not touch keep the row's values. Taking the snapshot after
        /// Patch, or from the request, would lose that merge.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/FilterItems({FilterItemsLineNum})")]
        public IHttpActionResult PatchBulkChangeScenarioFilterItems([FromODataUri] string Code, [FromODataUri] int FilterItemsLineNum, DeepDelta<BulkChangeScenarioFilterItems> model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterItems)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterItems, IBulkChangeScenarioFilterItems>;
            var dest = objectInstance.FilterItems.FirstOrDefault(item => FilterItemsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("FilterItems", "FilterItems");
            }

            // The snapshot must come from dest so that untouched properties carry the stored
            // values into serializer.Update.
            var plugModel = serializer.ToModel(dest);
            // Patch is called for its effect on plugModel; plugModel, not the delta, is what gets
            // written to the row.
            model.Patch(plugModel);
            serializer.Update(dest, plugModel);

            this.Update(objectInstance);
            return Ok(serializer.ToModel(dest));
        }
        /// <summary>
        /// Removes one filter item by U_LineNum. Unlike PUT and PATCH, the search walks the master
        /// bean's Childs list and also requires IsRowFilled, so a matching row that is not filled
        /// is skipped. The match's CurrentPosition turns the line number into a position for
        /// DelRowAtPos. With rows numbered 1, 2 and 5, a delete of FilterItems(5) removes the third
        /// row, not position 5.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/FilterItems({FilterItemsLineNum})")]
        public IHttpActionResult DeleteBulkChangeScenarioFilterItems([FromODataUri] string Code, [FromODataUri] int FilterItemsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            // Each child in Childs is read through two as casts: as the row interface for
            // U_LineNum, and as IAdvancedUDOChildBean for IsRowFilled.
            var objectToDelete = (objectInstance.FilterItems as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBulkChangeScenarioFilterItems).U_LineNum == FilterItemsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objectToDelete != null)
            {
                // The position comes from the matched child itself, so the collection's current
                // line, set by other calls, does not choose which row is removed.
                int objectToDeleteLine = (objectToDelete as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.FilterItems.DelRowAtPos(objectToDeleteLine);
            }
            else
                throw new NotFoundException("udo", "udo");

            // DelRowAtPos acts on the loaded object; the scenario is saved only by this call.
            this.Update(objectInstance);

            return Ok();
        }
        #endregion
        #region FilterProperties
        /// <summary>
        /// Same pattern as the FilterItems list. The whole scenario is serialized, only its
        /// FilterProperties list is returned, and EnableQuery applies the client's query options in
        /// memory.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/FilterProperties")]
        public IQueryable<BulkChangeScenarioFilterProperties> GetBulkChangeScenarioFilterProperties([FromODataUri] string Code)
        {
            var objectInstance = this.GetObjectInstance(Code);
            return (Serializer.ToModel(objectInstance).FilterProperties).AsQueryable();
        }


        /// <summary>
        /// Matches FilterPropertiesLineNum against each row's U_LineNum. The lookup runs on a
        /// serialized copy, so nothing returned here is tied to the loaded object.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/FilterProperties({FilterPropertiesLineNum})")]
        public SingleResult<BulkChangeScenarioFilterProperties> GetBulkChangeScenarioFilterProperties([FromODataUri] string Code, [FromODataUri] int FilterPropertiesLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            // Row selection is by stored line number; for example, FilterProperties(4) finds the
            // row whose U_LineNum is 4, wherever it sits in the list.
            var FilterProperties = Serializer.ToModel(objectInstance).FilterProperties.FirstOrDefault(item => FilterPropertiesLineNum == item.U_LineNum);
            if (FilterProperties == null)
            {
                throw new NotFoundException("FilterProperties", "FilterProperties");
            }
            return SingleResult.Create(new List<BulkChangeScenarioFilterProperties> { FilterProperties }.AsQueryable());
        }

        /// <summary>
        /// Adds a filter property row. Add, SetCurrentLine to the last index and FillNew must run
        /// in that order, because FillNew is given only the collection and writes through its
        /// current line.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/FilterProperties")]
        public IHttpActionResult PostBulkChangeScenarioFilterProperties([FromODataUri] string Code, BulkChangeScenarioFilterProperties model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProperties)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProperties, IBulkChangeScenarioFilterProperties>;
            objectInstance.FilterProperties.Add();
            objectInstance.FilterProperties.SetCurrentLine(objectInstance.FilterProperties.Count - 1);
            serializer.FillNew(objectInstance.FilterProperties, model);
            // The new row is saved only as part of the whole scenario.
            this.Update(objectInstance);

            return Ok(serializer.ToModel(objectInstance.FilterProperties));
        }

        /// <summary>
        /// Overwrites the filter property with matching U_LineNum from the full body model, with no
        /// merge against current values, then saves and returns the stored row.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/FilterProperties({FilterPropertiesLineNum})")]
        public IHttpActionResult PutBulkChangeScenarioFilterProperties([FromODataUri] string Code, [FromODataUri] int FilterPropertiesLineNum, BulkChangeScenarioFilterProperties model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProperties)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProperties, IBulkChangeScenarioFilterProperties>;
            // The search runs on the loaded object's own rows, so dest is the row that
            // serializer.Update writes into.
            var dest = objectInstance.FilterProperties.FirstOrDefault(item => FilterPropertiesLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("FilterProperties not found", "FilterProperties not found");
            }
            serializer.Update(dest, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(dest));
        }

        /// <summary>
        /// Partial update of a filter property. The row is serialized, the delta is patched onto
        /// that copy, and the copy is written back, so omitted fields keep their current values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/FilterProperties({FilterPropertiesLineNum})")]
        public IHttpActionResult PatchBulkChangeScenarioFilterProperties([FromODataUri] string Code, [FromODataUri] int FilterPropertiesLineNum, DeepDelta<BulkChangeScenarioFilterProperties> model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProperties)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProperties, IBulkChangeScenarioFilterProperties>;
            var dest = objectInstance.FilterProperties.FirstOrDefault(item => FilterPropertiesLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("FilterProperties", "FilterProperties");
            }

            // This copy is what lets untouched properties survive the write in the next two steps.
            var plugModel = serializer.ToModel(dest);
            model.Patch(plugModel);
            serializer.Update(dest, plugModel);

            this.Update(objectInstance);
            return Ok(serializer.ToModel(dest));
        }
        /// <summary>
        /// Deletes a filter property by U_LineNum. It searches the master bean's Childs for a
        /// filled row with that number, then removes it at the row's own CurrentPosition.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/FilterProperties({FilterPropertiesLineNum})")]
        public IHttpActionResult DeleteBulkChangeScenarioFilterProperties([FromODataUri] string Code, [FromODataUri] int FilterPropertiesLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            // IsRowFilled is part of the match, so an unfilled row with the requested U_LineNum
            // counts as not found.
            var objectToDelete = (objectInstance.FilterProperties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBulkChangeScenarioFilterProperties).U_LineNum == FilterPropertiesLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objectToDelete != null)
            {
                int objectToDeleteLine = (objectToDelete as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.FilterProperties.DelRowAtPos(objectToDeleteLine);
            }
            else
                throw new NotFoundException("udo", "udo");

            this.Update(objectInstance);

            return Ok();
        }
        #endregion
        #region FilterRoutings
        /// <summary>
        /// The route segment is FilterRoutings, but the model type is
        /// BulkChangeScenarioFilterProdProcRoutings. The whole scenario is serialized and only that
        /// list is returned for EnableQuery to filter.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/FilterRoutings")]
        public IQueryable<BulkChangeScenarioFilterProdProcRoutings> GetBulkChangeScenarioFilterProdProcRoutings([FromODataUri] string Code)
        {
            var objectInstance = this.GetObjectInstance(Code);
            return (Serializer.ToModel(objectInstance).FilterRoutings).AsQueryable();
        }


        /// <summary>
        /// Returns the single FilterRoutings row whose U_LineNum equals the requested number,
        /// wrapped in a one-element SingleResult.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/FilterRoutings({FilterRoutingsLineNum})")]
        public SingleResult<BulkChangeScenarioFilterProdProcRoutings> GetBulkChangeScenarioFilterProdProcRoutings([FromODataUri] string Code, [FromODataUri] int FilterRoutingsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            // If no row matches, FirstOrDefault yields null and the check below throws.
            var FilterRoutings = Serializer.ToModel(objectInstance).FilterRoutings.FirstOrDefault(item => FilterRoutingsLineNum == item.U_LineNum);
            if (FilterRoutings == null)
            {
                throw new NotFoundException("FilterRoutings", "FilterRoutings");
            }
            return SingleResult.Create(new List<BulkChangeScenarioFilterProdProcRoutings> { FilterRoutings }.AsQueryable());
        }

        /// <summary>
        /// Adds a routing filter row to the FilterRoutings collection. The serializer is fetched by
        /// IBulkChangeScenarioFilterProdProcRoutings, the interface that the route segment name
        /// does not show.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/FilterRoutings")]
        public IHttpActionResult PostBulkChangeScenarioFilterProdProcRoutings([FromODataUri] string Code, BulkChangeScenarioFilterProdProcRoutings model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProdProcRoutings)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProdProcRoutings, IBulkChangeScenarioFilterProdProcRoutings>;
            objectInstance.FilterRoutings.Add();
            // Makes the added row current so that FillNew, which only receives the collection,
            // writes into it.
            objectInstance.FilterRoutings.SetCurrentLine(objectInstance.FilterRoutings.Count - 1);
            serializer.FillNew(objectInstance.FilterRoutings, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(objectInstance.FilterRoutings));
        }

        /// <summary>
        /// Replaces the routing filter row with matching U_LineNum using the full body model, then
        /// saves the scenario and returns the row's model.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/FilterRoutings({FilterRoutingsLineNum})")]
        public IHttpActionResult PutBulkChangeScenarioFilterProdProcRoutings([FromODataUri] string Code, [FromODataUri] int FilterRoutingsLineNum, BulkChangeScenarioFilterProdProcRoutings model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProdProcRoutings)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProdProcRoutings, IBulkChangeScenarioFilterProdProcRoutings>;
            var dest = objectInstance.FilterRoutings.FirstOrDefault(item => FilterRoutingsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("FilterRoutings not found", "FilterRoutings not found");
            }
            serializer.Update(dest, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(dest));
        }

        /// <summary>
        /// Partial update of a routing filter row. It serializes the row, patches the delta onto
        /// that model, writes the result back and saves.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/FilterRoutings({FilterRoutingsLineNum})")]
        public IHttpActionResult PatchBulkChangeScenarioFilterProdProcRoutings([FromODataUri] string Code, [FromODataUri] int FilterRoutingsLineNum, DeepDelta<BulkChangeScenarioFilterProdProcRoutings> model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProdProcRoutings)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProdProcRoutings, IBulkChangeScenarioFilterProdProcRoutings>;
            var dest = objectInstance.FilterRoutings.FirstOrDefault(item => FilterRoutingsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("FilterRoutings", "FilterRoutings");
            }

            // Taken before Patch so the merge starts from the stored values.
            var plugModel = serializer.ToModel(dest);
            model.Patch(plugModel);
            serializer.Update(dest, plugModel);

            this.Update(objectInstance);
            return Ok(serializer.ToModel(dest));
        }
        /// <summary>
        /// Deletes the routing filter row whose U_LineNum matches and that is filled. The position
        /// passed to DelRowAtPos is the matched child's CurrentPosition, not the number in the URL.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/FilterRoutings({FilterRoutingsLineNum})")]
        public IHttpActionResult DeleteBulkChangeScenarioFilterProdProcRoutings([FromODataUri] string Code, [FromODataUri] int FilterRoutingsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            // The search runs over the master bean's Childs reached from the FilterRoutings
            // collection, not over the collection's own enumeration used by PUT and PATCH.
            var objectToDelete = (objectInstance.FilterRoutings as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBulkChangeScenarioFilterProdProcRoutings).U_LineNum == FilterRoutingsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objectToDelete != null)
            {
                int objectToDeleteLine = (objectToDelete as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.FilterRoutings.DelRowAtPos(objectToDeleteLine);
            }
            else
                throw new NotFoundException("udo", "udo");

            this.Update(objectInstance);

            return Ok();
        }
        #endregion
        #region FilterOperations
        /// <summary>
        /// Lists the FilterOperations rows, typed as BulkChangeScenarioFilterProdProcOperations.
        /// The list comes from a full serialization of the scenario, and EnableQuery then filters
        /// it in memory.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/FilterOperations")]
        public IQueryable<BulkChangeScenarioFilterProdProcOperations> GetBulkChangeScenarioFilterProdProcOperations([FromODataUri] string Code)
        {
            var objectInstance = this.GetObjectInstance(Code);
            return (Serializer.ToModel(objectInstance).FilterOperations).AsQueryable();
        }


        /// <summary>
        /// Single FilterOperations row by stored U_LineNum. For rows numbered 10 and 20,
        /// FilterOperations(20) returns the second row, and FilterOperations(1) matches nothing.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/FilterOperations({FilterOperationsLineNum})")]
        public SingleResult<BulkChangeScenarioFilterProdProcOperations> GetBulkChangeScenarioFilterProdProcOperations([FromODataUri] string Code, [FromODataUri] int FilterOperationsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var FilterOperations = Serializer.ToModel(objectInstance).FilterOperations.FirstOrDefault(item => FilterOperationsLineNum == item.U_LineNum);
            if (FilterOperations == null)
            {
                throw new NotFoundException("FilterOperations", "FilterOperations");
            }
            return SingleResult.Create(new List<BulkChangeScenarioFilterProdProcOperations> { FilterOperations }.AsQueryable());
        }

        /// <summary>
        /// Appends a FilterOperations row. The order is Add, then SetCurrentLine(Count - 1), then
        /// FillNew, then Update. The response is serialized from the collection with the new row
        /// still current.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/FilterOperations")]
        public IHttpActionResult PostBulkChangeScenarioFilterProdProcOperations([FromODataUri] string Code, BulkChangeScenarioFilterProdProcOperations model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProdProcOperations)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProdProcOperations, IBulkChangeScenarioFilterProdProcOperations>;
            objectInstance.FilterOperations.Add();
            objectInstance.FilterOperations.SetCurrentLine(objectInstance.FilterOperations.Count - 1);
            serializer.FillNew(objectInstance.FilterOperations, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(objectInstance.FilterOperations));
        }

        /// <summary>
        /// Full replacement of a FilterOperations row located by U_LineNum. The body model goes to
        /// serializer.Update unchanged.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/FilterOperations({FilterOperationsLineNum})")]
        public IHttpActionResult PutBulkChangeScenarioFilterProdProcOperations([FromODataUri] string Code, [FromODataUri] int FilterOperationsLineNum, BulkChangeScenarioFilterProdProcOperations model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProdProcOperations)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProdProcOperations, IBulkChangeScenarioFilterProdProcOperations>;
            var dest = objectInstance.FilterOperations.FirstOrDefault(item => FilterOperationsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("FilterOperations not found", "FilterOperations not found");
            }
            serializer.Update(dest, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(dest));
        }

        /// <summary>
        /// Partial update of a FilterOperations row. Because the delta is applied to a model built
        /// from the stored row, unchanged fields are written back with their existing values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/FilterOperations({FilterOperationsLineNum})")]
        public IHttpActionResult PatchBulkChangeScenarioFilterProdProcOperations([FromODataUri] string Code, [FromODataUri] int FilterOperationsLineNum, DeepDelta<BulkChangeScenarioFilterProdProcOperations> model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProdProcOperations)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProdProcOperations, IBulkChangeScenarioFilterProdProcOperations>;
            var dest = objectInstance.FilterOperations.FirstOrDefault(item => FilterOperationsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("FilterOperations", "FilterOperations");
            }

            var plugModel = serializer.ToModel(dest);
            // Only plugModel is changed here; dest is untouched until serializer.Update on the
            // next line.
            model.Patch(plugModel);
            serializer.Update(dest, plugModel);

            this.Update(objectInstance);
            return Ok(serializer.ToModel(dest));
        }
        /// <summary>
        /// Deletes a FilterOperations row. A child counts as a match only if its U_LineNum equals
        /// the requested number and IsRowFilled is true; its CurrentPosition is then used for
        /// removal.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/FilterOperations({FilterOperationsLineNum})")]
        public IHttpActionResult DeleteBulkChangeScenarioFilterProdProcOperations([FromODataUri] string Code, [FromODataUri] int FilterOperationsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var objectToDelete = (objectInstance.FilterOperations as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBulkChangeScenarioFilterProdProcOperations).U_LineNum == FilterOperationsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objectToDelete != null)
            {
                int objectToDeleteLine = (objectToDelete as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.FilterOperations.DelRowAtPos(objectToDeleteLine);
            }
            else
                throw new NotFoundException("udo", "udo");

            this.Update(objectInstance);

            return Ok();
        }
        #endregion
        #region FilterResources
        /// <summary>
        /// Lists the FilterResources rows, typed as BulkChangeScenarioFilterProdProcResources. They
        /// are taken from a complete serialization of the scenario, and query options are applied
        /// afterwards by EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/FilterResources")]
        public IQueryable<BulkChangeScenarioFilterProdProcResources> GetBulkChangeScenarioFilterProdProcResources([FromODataUri] string Code)
        {
            var objectInstance = this.GetObjectInstance(Code);
            return (Serializer.ToModel(objectInstance).FilterResources).AsQueryable();
        }


        /// <summary>
        /// Fetches one FilterResources row by U_LineNum from the serialized scenario and wraps it
        /// for single-entity query handling.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/FilterResources({FilterResourcesLineNum})")]
        public SingleResult<BulkChangeScenarioFilterProdProcResources> GetBulkChangeScenarioFilterProdProcResources([FromODataUri] string Code, [FromODataUri] int FilterResourcesLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var FilterResources = Serializer.ToModel(objectInstance).FilterResources.FirstOrDefault(item => FilterResourcesLineNum == item.U_LineNum);
            if (FilterResources == null)
            {
                throw new NotFoundException("FilterResources", "FilterResources");
            }
            return SingleResult.Create(new List<BulkChangeScenarioFilterProdProcResources> { FilterResources }.AsQueryable());
        }

        /// <summary>
        /// Creates a FilterResources row. FillNew is handed the collection after SetCurrentLine has
        /// moved it onto the newly added last row, and Update then saves the whole scenario.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/FilterResources")]
        public IHttpActionResult PostBulkChangeScenarioFilterProdProcResources([FromODataUri] string Code, BulkChangeScenarioFilterProdProcResources model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProdProcResources)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProdProcResources, IBulkChangeScenarioFilterProdProcResources>;
            objectInstance.FilterResources.Add();
            // Without this step, the current line would be whatever it was before Add, and FillNew
            // would not be directed at the new row.
            objectInstance.FilterResources.SetCurrentLine(objectInstance.FilterResources.Count - 1);
            serializer.FillNew(objectInstance.FilterResources, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(objectInstance.FilterResources));
        }

        /// <summary>
        /// Replaces the FilterResources row whose U_LineNum matches with the full request model,
        /// saves the scenario and returns the row re-serialized.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/FilterResources({FilterResourcesLineNum})")]
        public IHttpActionResult PutBulkChangeScenarioFilterProdProcResources([FromODataUri] string Code, [FromODataUri] int FilterResourcesLineNum, BulkChangeScenarioFilterProdProcResources model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProdProcResources)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProdProcResources, IBulkChangeScenarioFilterProdProcResources>;
            var dest = objectInstance.FilterResources.FirstOrDefault(item => FilterResourcesLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("FilterResources not found", "FilterResources not found");
            }
            serializer.Update(dest, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(dest));
        }

        /// <summary>
        /// Partial update of a FilterResources row. The delta is merged into a model taken from the
        /// stored row before that model is written back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/FilterResources({FilterResourcesLineNum})")]
        public IHttpActionResult PatchBulkChangeScenarioFilterProdProcResources([FromODataUri] string Code, [FromODataUri] int FilterResourcesLineNum, DeepDelta<BulkChangeScenarioFilterProdProcResources> model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeScenarioFilterProdProcResources)) as ProcessForceUdoChildBeanSerializer<BulkChangeScenarioFilterProdProcResources, IBulkChangeScenarioFilterProdProcResources>;
            var dest = objectInstance.FilterResources.FirstOrDefault(item => FilterResourcesLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("FilterResources", "FilterResources");
            }

            var plugModel = serializer.ToModel(dest);
            model.Patch(plugModel);
            serializer.Update(dest, plugModel);

            this.Update(objectInstance);
            return Ok(serializer.ToModel(dest));
        }
        /// <summary>
        /// Deletes a FilterResources row. The URL line number is matched against U_LineNum on
        /// filled children of the master bean, and the row is then removed at that child's own
        /// position.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/FilterResources({FilterResourcesLineNum})")]
        public IHttpActionResult DeleteBulkChangeScenarioFilterProdProcResources([FromODataUri] string Code, [FromODataUri] int FilterResourcesLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var objectToDelete = (objectInstance.FilterResources as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBulkChangeScenarioFilterProdProcResources).U_LineNum == FilterResourcesLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objectToDelete != null)
            {
                // For example, if the filled row with U_LineNum 7 sits at position 2, DelRowAtPos
                // receives 2.
                int objectToDeleteLine = (objectToDelete as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.FilterResources.DelRowAtPos(objectToDeleteLine);
            }
            else
                throw new NotFoundException("udo", "udo");

            this.Update(objectInstance);

            return Ok();
        }
        #endregion
        #region BOMs
        /// <summary>
        /// Lists the scenario's BOMs rows. They come from the full serialized scenario, after which
        /// EnableQuery applies the client's query options in memory.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/BOMs")]
        public IQueryable<BulkChangeBOMs> GetBulkChangeBOMs([FromODataUri] string Code)
        {
            var objectInstance = this.GetObjectInstance(Code);
            return (Serializer.ToModel(objectInstance).BOMs).AsQueryable();
        }


        /// <summary>
        /// Single BOMs row selected by U_LineNum, the stored line number, rather than by list
        /// position.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/BOMs({BOMsLineNum})")]
        public SingleResult<BulkChangeBOMs> GetBulkChangeBOMs([FromODataUri] string Code, [FromODataUri] int BOMsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var BOMs = Serializer.ToModel(objectInstance).BOMs.FirstOrDefault(item => BOMsLineNum == item.U_LineNum);
            if (BOMs == null)
            {
                throw new NotFoundException("BOMs", "BOMs");
            }
            return SingleResult.Create(new List<BulkChangeBOMs> { BOMs }.AsQueryable());
        }

        /// <summary>
        /// Appends a BOMs row using the serializer registered for IBulkChangeBOMs. It follows the
        /// same Add, SetCurrentLine, FillNew and Update order as the other collections.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/BOMs")]
        public IHttpActionResult PostBulkChangeBOMs([FromODataUri] string Code, BulkChangeBOMs model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeBOMs)) as ProcessForceUdoChildBeanSerializer<BulkChangeBOMs, IBulkChangeBOMs>;
            objectInstance.BOMs.Add();
            // Points the BOMs collection at its last row, the one Add just created, so FillNew
            // targets it.
            objectInstance.BOMs.SetCurrentLine(objectInstance.BOMs.Count - 1);
            serializer.FillNew(objectInstance.BOMs, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(objectInstance.BOMs));
        }

        /// <summary>
        /// Overwrites the BOMs row found by U_LineNum with the complete body model and saves the
        /// scenario.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/BOMs({BOMsLineNum})")]
        public IHttpActionResult PutBulkChangeBOMs([FromODataUri] string Code, [FromODataUri] int BOMsLineNum, BulkChangeBOMs model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeBOMs)) as ProcessForceUdoChildBeanSerializer<BulkChangeBOMs, IBulkChangeBOMs>;
            // The search runs over the loaded object's BOMs rows, so dest is the row that gets
            // changed and saved.
            var dest = objectInstance.BOMs.FirstOrDefault(item => BOMsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("BOMs not found", "BOMs not found");
            }
            serializer.Update(dest, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(dest));
        }

        /// <summary>
        /// Partial update of a BOMs row. The row is serialized, the delta is applied to that copy,
        /// and the copy is written back and saved.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/BOMs({BOMsLineNum})")]
        public IHttpActionResult PatchBulkChangeBOMs([FromODataUri] string Code, [FromODataUri] int BOMsLineNum, DeepDelta<BulkChangeBOMs> model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeBOMs)) as ProcessForceUdoChildBeanSerializer<BulkChangeBOMs, IBulkChangeBOMs>;
            var dest = objectInstance.BOMs.FirstOrDefault(item => BOMsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("BOMs", "BOMs");
            }

            // Starting from the stored row is what keeps fields absent from the delta unchanged.
            var plugModel = serializer.ToModel(dest);
            model.Patch(plugModel);
            serializer.Update(dest, plugModel);

            this.Update(objectInstance);
            return Ok(serializer.ToModel(dest));
        }
        /// <summary>
        /// Deletes a BOMs row by U_LineNum, considering only filled rows found through the master
        /// bean's Childs.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/BOMs({BOMsLineNum})")]
        public IHttpActionResult DeleteBulkChangeBOMs([FromODataUri] string Code, [FromODataUri] int BOMsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var objectToDelete = (objectInstance.BOMs as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBulkChangeBOMs).U_LineNum == BOMsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objectToDelete != null)
            {
                // Converts the matched row's line number into the position that DelRowAtPos
                // expects.
                int objectToDeleteLine = (objectToDelete as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.BOMs.DelRowAtPos(objectToDeleteLine);
            }
            else
                throw new NotFoundException("udo", "udo");

            this.Update(objectInstance);

            return Ok();
        }
        #endregion
        #region Items
        /// <summary>
        /// Lists the scenario's Items rows from a full serialization of the scenario; the client's
        /// query options are applied afterwards in memory.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items")]
        public IQueryable<BulkChangeItems> GetBulkChangeItems([FromODataUri] string Code)
        {
            var objectInstance = this.GetObjectInstance(Code);
            return (Serializer.ToModel(objectInstance).Items).AsQueryable();
        }


        /// <summary>
        /// Returns the Items row whose U_LineNum matches, or throws when none does.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public SingleResult<BulkChangeItems> GetBulkChangeItems([FromODataUri] string Code, [FromODataUri] int ItemsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            // Serializing the whole scenario happens even though only one row of one collection is
            // needed here.
            var Items = Serializer.ToModel(objectInstance).Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (Items == null)
            {
                throw new NotFoundException("Items", "Items");
            }
            return SingleResult.Create(new List<BulkChangeItems> { Items }.AsQueryable());
        }

        /// <summary>
        /// Adds an Items row. The new row is made current before FillNew, and the scenario is saved
        /// before the row is serialized for the response.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Items")]
        public IHttpActionResult PostBulkChangeItems([FromODataUri] string Code, BulkChangeItems model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeItems)) as ProcessForceUdoChildBeanSerializer<BulkChangeItems, IBulkChangeItems>;
            objectInstance.Items.Add();
            // With three existing rows, Add gives Count 4 and SetCurrentLine(3) selects the added
            // row.
            objectInstance.Items.SetCurrentLine(objectInstance.Items.Count - 1);
            serializer.FillNew(objectInstance.Items, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(objectInstance.Items));
        }

        /// <summary>
        /// Full replacement of an Items row found by U_LineNum, followed by a save of the whole
        /// scenario.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult PutBulkChangeItems([FromODataUri] string Code, [FromODataUri] int ItemsLineNum, BulkChangeItems model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeItems)) as ProcessForceUdoChildBeanSerializer<BulkChangeItems, IBulkChangeItems>;
            var dest = objectInstance.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("Items not found", "Items not found");
            }
            serializer.Update(dest, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(dest));
        }

        /// <summary>
        /// Partial update of an Items row. It serializes the row, patches that model, writes it
        /// back, then saves the scenario and returns the row.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult PatchBulkChangeItems([FromODataUri] string Code, [FromODataUri] int ItemsLineNum, DeepDelta<BulkChangeItems> model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeItems)) as ProcessForceUdoChildBeanSerializer<BulkChangeItems, IBulkChangeItems>;
            var dest = objectInstance.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("Items", "Items");
            }

            // The model built here from dest is what receives the patch, so the merge starts from
            // stored values.
            var plugModel = serializer.ToModel(dest);
            model.Patch(plugModel);
            serializer.Update(dest, plugModel);

            this.Update(objectInstance);
            return Ok(serializer.ToModel(dest));
        }
        /// <summary>
        /// Deletes an Items row. A child matches only if it is filled and has the requested
        /// U_LineNum, and it is removed at its own CurrentPosition.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult DeleteBulkChangeItems([FromODataUri] string Code, [FromODataUri] int ItemsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var objectToDelete = (objectInstance.Items as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBulkChangeItems).U_LineNum == ItemsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objectToDelete != null)
            {
                int objectToDeleteLine = (objectToDelete as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Items.DelRowAtPos(objectToDeleteLine);
            }
            else
                throw new NotFoundException("udo", "udo");

            this.Update(objectInstance);

            return Ok();
        }
        #endregion
        #region Routings
        /// <summary>
        /// Lists the scenario's Routings rows, as BulkChangeRoutings models, taken from the
        /// serialized scenario.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings")]
        public IQueryable<BulkChangeRoutings> GetBulkChangeRoutings([FromODataUri] string Code)
        {
            var objectInstance = this.GetObjectInstance(Code);
            return (Serializer.ToModel(objectInstance).Routings).AsQueryable();
        }


        /// <summary>
        /// Single Routings row by U_LineNum. For rows numbered 1 and 3, Routings(2) matches nothing
        /// and throws.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})")]
        public SingleResult<BulkChangeRoutings> GetBulkChangeRoutings([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var Routings = Serializer.ToModel(objectInstance).Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (Routings == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }
            return SingleResult.Create(new List<BulkChangeRoutings> { Routings }.AsQueryable());
        }

        /// <summary>
        /// Appends a Routings row. Add, SetCurrentLine, FillNew and Update must run in that order
        /// so the body lands in the new row and is then saved.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Routings")]
        public IHttpActionResult PostBulkChangeRoutings([FromODataUri] string Code, BulkChangeRoutings model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeRoutings)) as ProcessForceUdoChildBeanSerializer<BulkChangeRoutings, IBulkChangeRoutings>;
            objectInstance.Routings.Add();
            objectInstance.Routings.SetCurrentLine(objectInstance.Routings.Count - 1);
            serializer.FillNew(objectInstance.Routings, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(objectInstance.Routings));
        }

        /// <summary>
        /// Replaces the Routings row with matching U_LineNum by the body model as received, with no
        /// merge against its current values.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})")]
        public IHttpActionResult PutBulkChangeRoutings([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, BulkChangeRoutings model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeRoutings)) as ProcessForceUdoChildBeanSerializer<BulkChangeRoutings, IBulkChangeRoutings>;
            var dest = objectInstance.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("Routings not found", "Routings not found");
            }
            serializer.Update(dest, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(dest));
        }

        /// <summary>
        /// Partial update of a Routings row. The stored row is serialized, the delta is patched
        /// onto that model, and the result is written back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})")]
        public IHttpActionResult PatchBulkChangeRoutings([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum, DeepDelta<BulkChangeRoutings> model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeRoutings)) as ProcessForceUdoChildBeanSerializer<BulkChangeRoutings, IBulkChangeRoutings>;
            var dest = objectInstance.Routings.FirstOrDefault(item => RoutingsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("Routings", "Routings");
            }

            // Taking this snapshot first is what lets Patch leave the unsent properties at their
            // stored values.
            var plugModel = serializer.ToModel(dest);
            model.Patch(plugModel);
            serializer.Update(dest, plugModel);

            this.Update(objectInstance);
            return Ok(serializer.ToModel(dest));
        }
        /// <summary>
        /// Deletes a Routings row. The line number is matched on filled children of the master
        /// bean, and the matched child's position is passed to DelRowAtPos.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Routings({RoutingsLineNum})")]
        public IHttpActionResult DeleteBulkChangeRoutings([FromODataUri] string Code, [FromODataUri] int RoutingsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var objectToDelete = (objectInstance.Routings as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBulkChangeRoutings).U_LineNum == RoutingsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objectToDelete != null)
            {
                int objectToDeleteLine = (objectToDelete as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Routings.DelRowAtPos(objectToDeleteLine);
            }
            else
                throw new NotFoundException("udo", "udo");

            // Reached only when a row was removed; a missing row throws before this save.
            this.Update(objectInstance);

            return Ok();
        }
        #endregion
        #region Operations
        /// <summary>
        /// Lists the scenario's Operations rows. This is the BulkChangeOperations collection,
        /// separate from the FilterOperations collection above.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations")]
        public IQueryable<BulkChangeOperations> GetBulkChangeOperations([FromODataUri] string Code)
        {
            var objectInstance = this.GetObjectInstance(Code);
            return (Serializer.ToModel(objectInstance).Operations).AsQueryable();
        }


        /// <summary>
        /// Returns the Operations row whose U_LineNum equals the requested number, wrapped as a
        /// SingleResult.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations({OperationsLineNum})")]
        public SingleResult<BulkChangeOperations> GetBulkChangeOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var Operations = Serializer.ToModel(objectInstance).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations", "Operations");
            }
            return SingleResult.Create(new List<BulkChangeOperations> { Operations }.AsQueryable());
        }

        /// <summary>
        /// Appends an Operations row. FillNew receives the collection after SetCurrentLine has
        /// moved it onto the newly added row, and the scenario is then saved.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Operations")]
        public IHttpActionResult PostBulkChangeOperations([FromODataUri] string Code, BulkChangeOperations model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeOperations)) as ProcessForceUdoChildBeanSerializer<BulkChangeOperations, IBulkChangeOperations>;
            objectInstance.Operations.Add();
            objectInstance.Operations.SetCurrentLine(objectInstance.Operations.Count - 1);
            serializer.FillNew(objectInstance.Operations, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(objectInstance.Operations));
        }

        /// <summary>
        /// Overwrites the Operations row found by U_LineNum with the full body model, saves the
        /// scenario and returns the stored row.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Operations({OperationsLineNum})")]
        public IHttpActionResult PutBulkChangeOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, BulkChangeOperations model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeOperations)) as ProcessForceUdoChildBeanSerializer<BulkChangeOperations, IBulkChangeOperations>;
            var dest = objectInstance.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("Operations not found", "Operations not found");
            }
            serializer.Update(dest, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(dest));
        }

        /// <summary>
        /// Partial update of an Operations row. The delta is merged into a model of the current
        /// row, which is then written back and saved.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Operations({OperationsLineNum})")]
        public IHttpActionResult PatchBulkChangeOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, DeepDelta<BulkChangeOperations> model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeOperations)) as ProcessForceUdoChildBeanSerializer<BulkChangeOperations, IBulkChangeOperations>;
            var dest = objectInstance.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("Operations", "Operations");
            }

            // The merge base comes from the stored row, so fields missing from the delta keep
            // their values.
            var plugModel = serializer.ToModel(dest);
            model.Patch(plugModel);
            serializer.Update(dest, plugModel);

            this.Update(objectInstance);
            return Ok(serializer.ToModel(dest));
        }
        /// <summary>
        /// Deletes an Operations row by U_LineNum, considering only filled children found through
        /// the master bean, and removes the row at that child's CurrentPosition.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Operations({OperationsLineNum})")]
        public IHttpActionResult DeleteBulkChangeOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var objectToDelete = (objectInstance.Operations as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBulkChangeOperations).U_LineNum == OperationsLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objectToDelete != null)
            {
                int objectToDeleteLine = (objectToDelete as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Operations.DelRowAtPos(objectToDeleteLine);
            }
            else
                throw new NotFoundException("udo", "udo");

            this.Update(objectInstance);

            return Ok();
        }
        #endregion
        #region Resources
        /// <summary>
        /// Lists the scenario's Resources rows. They come from a complete serialization of the
        /// scenario and are filtered in memory by EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Resources")]
        public IQueryable<BulkChangeResources> GetBulkChangeResources([FromODataUri] string Code)
        {
            var objectInstance = this.GetObjectInstance(Code);
            return (Serializer.ToModel(objectInstance).Resources).AsQueryable();
        }


        /// <summary>
        /// Finds one Resources row by stored U_LineNum; a number with no matching row raises
        /// NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        public SingleResult<BulkChangeResources> GetBulkChangeResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var Resources = Serializer.ToModel(objectInstance).Resources.FirstOrDefault(item => ResourcesLineNum == item.U_LineNum);
            if (Resources == null)
            {
                throw new NotFoundException("Resources", "Resources");
            }
            return SingleResult.Create(new List<BulkChangeResources> { Resources }.AsQueryable());
        }

        /// <summary>
        /// Adds a Resources row. The row is created by Add, made current, filled by FillNew, and
        /// saved with the scenario by Update.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Resources")]
        public IHttpActionResult PostBulkChangeResources([FromODataUri] string Code, BulkChangeResources model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeResources)) as ProcessForceUdoChildBeanSerializer<BulkChangeResources, IBulkChangeResources>;
            objectInstance.Resources.Add();
            // Count - 1 is the index of the row Add just created, so FillNew writes into it and
            // not into an existing row.
            objectInstance.Resources.SetCurrentLine(objectInstance.Resources.Count - 1);
            serializer.FillNew(objectInstance.Resources, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(objectInstance.Resources));
        }

        /// <summary>
        /// Replaces the Resources row found by U_LineNum with the complete request model and saves
        /// the scenario.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        public IHttpActionResult PutBulkChangeResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum, BulkChangeResources model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeResources)) as ProcessForceUdoChildBeanSerializer<BulkChangeResources, IBulkChangeResources>;
            var dest = objectInstance.Resources.FirstOrDefault(item => ResourcesLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("Resources not found", "Resources not found");
            }
            serializer.Update(dest, model);
            this.Update(objectInstance);

            return Ok(serializer.ToModel(dest));
        }

        /// <summary>
        /// Partial update of a Resources row. Serialize, patch and write back, in that order, so
        /// only the properties the delta changes on the model differ from the stored row.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        public IHttpActionResult PatchBulkChangeResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum, DeepDelta<BulkChangeResources> model)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IBulkChangeResources)) as ProcessForceUdoChildBeanSerializer<BulkChangeResources, IBulkChangeResources>;
            var dest = objectInstance.Resources.FirstOrDefault(item => ResourcesLineNum == item.U_LineNum);
            if (dest == null)
            {
                throw new NotFoundException("Resources", "Resources");
            }

            var plugModel = serializer.ToModel(dest);
            model.Patch(plugModel);
            serializer.Update(dest, plugModel);

            this.Update(objectInstance);
            return Ok(serializer.ToModel(dest));
        }
        /// <summary>
        /// Deletes a Resources row. The match requires both the requested U_LineNum and
        /// IsRowFilled, and the row is removed at its own position, so the URL number is never used
        /// as an index.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        public IHttpActionResult DeleteBulkChangeResources([FromODataUri] string Code, [FromODataUri] int ResourcesLineNum)
        {
            var objectInstance = this.GetObjectInstance(Code);
            var objectToDelete = (objectInstance.Resources as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => ((childBean as IBulkChangeResources).U_LineNum == ResourcesLineNum) && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objectToDelete != null)
            {
                int objectToDeleteLine = (objectToDelete as IAdvancedUDOChildBean).CurrentPosition;
                objectInstance.Resources.DelRowAtPos(objectToDeleteLine);
            }
            else
                throw new NotFoundException("udo", "udo");

            // Saves the scenario with the row removed; this is the last step of every delete in
            // this controller.
            this.Update(objectInstance);

            return Ok();
        }
        #endregion
    }
}
