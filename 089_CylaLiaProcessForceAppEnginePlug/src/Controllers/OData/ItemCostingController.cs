/*
 * Exposes OData endpoints for reading and editing the six child row collections of a single item
 * costing record addressed by its string Code. Every handler first calls GetObjectInstance(Code)
 * to get the parent object, and each child row is addressed by its U_LineNum value, not by its
 * position. Reads convert the whole parent with Serializer.ToModel and then filter the resulting
 * child list in memory. Writes locate or append the row on the parent's child bean, map the
 * request with a per-row serializer fetched from ISerializerHandler, and then pass the whole
 * parent to Update. Deletes search the master bean's Childs list and remove the row by its cursor
 * position before calling Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using System.Web.Http;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using ODataPath = Microsoft.AspNet.OData.Routing.ODataPath;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Every ODataRoute below is relative to this prefix, so a path such as ({Code})/Scrap resolves
    /// under ItemCosting.
    /// </summary>
    [ODataRoutePrefix(@"ItemCosting")]
    public class ItemCostingController : ProcessForceODataController<ItemCosting,IItemCosting,string>
    {
        /// <summary>
        /// These overrides supply the base controller with the table, key column, object type and
        /// UDO version for this entity; the key column name matches the Code route parameter that
        /// every action takes.
        /// </summary>
        protected override string TableName { get { return @"@CT_PF_OITC"; } }
        protected override string KeyName { get { return @"Code"; } }
        protected override string ObjectType { get { return @"ItemCosting"; } }
        protected override eUDOVersion UDOVersion { get { return eUDOVersion.UDO_F_ITEM_COSTING_D; } }

        /// <summary>
        /// EnableQuery applies the client's OData query options ($filter, $select, $expand and so
        /// on) to the returned IQueryable, and MaxExpansionDepth limits nested $expand to 10
        /// levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/CostingDetails")]
        public IQueryable<ItemCostingCostingDetails> GetItemCostingCostingDetails([FromODataUri] string Code)
        {
            // The whole parent is loaded even when only one child collection is requested.
            var item = GetObjectInstance(Code);
            // The entire parent is converted to its model and only the CostingDetails list is
            // kept, so query options run over an in-memory list and do not reach the database.
            return Serializer.ToModel(item).CostingDetails.AsQueryable();
        }

        /// <summary>
        /// Returns one CostingDetails row chosen by the U_LineNum value in the key, not by its
        /// index in the list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/CostingDetails({CostingDetailsLineNum})")]
        public SingleResult<ItemCostingCostingDetails> GetItemCostingCostingDetails([FromODataUri] string Code, [FromODataUri] Int32 CostingDetailsLineNum)
        {
            var item = GetObjectInstance(Code);
            // Rows are matched on U_LineNum. For example, with rows whose line numbers are 1, 2
            // and 5, a key of 5 returns the third row and a key of 3 matches nothing; if two rows
            // share a line number, FirstOrDefault returns the earlier one.
            var model = Serializer.ToModel(item).CostingDetails.FirstOrDefault(item1 => { return CostingDetailsLineNum == item1.U_LineNum;});
            if (model == null)
            {
                // A missing line number surfaces as a NotFoundException instead of an empty
                // result.
                throw new NotFoundException(@"CostingDetails", @"CostingDetails");
            }
            // The single row is wrapped in a one-element queryable so SingleResult can carry it
            // and EnableQuery can still apply $select and $expand to it.
            return SingleResult.Create(new List<ItemCostingCostingDetails>{model}.AsQueryable());
        }

        /// <summary>
        /// Appends a new CostingDetails row to the parent, fills it from the request body, and
        /// returns the row as it reads back after Update.
        /// </summary>
        [HttpPost]
        [ODataRoute(@"({Code})/CostingDetails")]
        public IHttpActionResult PostItemCostingCostingDetails([FromODataUri] string Code, ItemCostingCostingDetails model)
        {
            var item = GetObjectInstance(Code);
            // This per-row serializer maps one child row; it is separate from the Serializer
            // property, which maps the whole parent.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingCostingDetails)) as ProcessForceUdoChildBeanSerializer<ItemCostingCostingDetails, IItemCostingCostingDetails>;
            (item.CostingDetails as IUDOChildBean).Add();
            (item.CostingDetails as IUDOChildBean).SetCurrentLine((item.CostingDetails as IUDOChildBean).Count - 1);
            // The two lines above must run first: Add appends an empty row and SetCurrentLine
            // moves the cursor to index Count - 1, the row just added (for example, 3 existing
            // rows become 4 and the cursor moves to index 3), so FillNew writes into the new row
            // and not into an existing one.
            serializer.FillNew(item.CostingDetails, model);
            // The whole parent is passed to Update, so the new row is written as part of the
            // parent object and not on its own.
            Update(item);
            // Read back through the same child bean, whose cursor still points at the appended
            // row.
            return Ok(serializer.ToModel(item.CostingDetails));
        }

        /// <summary>
        /// Replaces an existing CostingDetails row, found by U_LineNum, with the request model.
        /// </summary>
        [HttpPut]
        [ODataRoute(@"({Code})/CostingDetails({CostingDetailsLineNum})")]
        public IHttpActionResult PutItemCostingCostingDetails([FromODataUri] string Code, [FromODataUri] Int32 CostingDetailsLineNum, ItemCostingCostingDetails model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingCostingDetails)) as ProcessForceUdoChildBeanSerializer<ItemCostingCostingDetails, IItemCostingCostingDetails>;
            // The child bean is enumerated as row interfaces so the row can be picked by
            // U_LineNum, and the match found here is the row object that gets updated.
            var modelIndex = (item.CostingDetails as IEnumerable<IItemCostingCostingDetails>).FirstOrDefault((IItemCostingCostingDetails item1) => CostingDetailsLineNum == item1.U_LineNum);
            if (modelIndex == null)
            {
                // An unknown line number stops the request here, before any row is changed or
                // Update is called.
                throw new NotFoundException(@"CostingDetails not found", @"CostingDetails not found");
            }
            // The full request model is written onto the located row.
            serializer.Update(modelIndex, model);
            // The change is saved through the parent, as with every other write in this
            // controller.
            Update(item);
            return Ok(serializer.ToModel(modelIndex));
        }

        /// <summary>
        /// Applies a partial update to one CostingDetails row, leaving properties that are absent
        /// from the request as they were.
        /// </summary>
        [HttpPatch]
        [ODataRoute(@"({Code})/CostingDetails({CostingDetailsLineNum})")]
        public IHttpActionResult PatchItemCostingCostingDetails([FromODataUri] string Code, [FromODataUri] Int32 CostingDetailsLineNum, DeepDelta<ItemCostingCostingDetails> model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingCostingDetails)) as ProcessForceUdoChildBeanSerializer<ItemCostingCostingDetails, IItemCostingCostingDetails>;
            // Looks up the stored row by U_LineNum in the same way as the PUT handler.
            var DBmodel= (item.CostingDetails as IEnumerable<IItemCostingCostingDetails>).FirstOrDefault((IItemCostingCostingDetails item1) => CostingDetailsLineNum == item1.U_LineNum);
            if (DBmodel == null)
            {
                throw new NotFoundException(@"CostingDetails", @"CostingDetails");
            }
            // The current row is first converted to a model so the delta has a full set of values
            // to patch.
            var modelInstance = serializer.ToModel(DBmodel);
            // Only the properties present in the request are overwritten. For example, if the
            // stored values are A=5 and B=7 and the request sets only B=9, the model becomes A=5,
            // B=9.
            model.Patch(modelInstance);
            // The merged model, which includes the untouched values, is written back onto the
            // stored row.
            serializer.Update(DBmodel, modelInstance);
            Update(item);
            // The row is converted again so the response reflects the stored row after Update.
            return Ok(serializer.ToModel(DBmodel));
        }

        /// <summary>
        /// Removes the CostingDetails row with the given U_LineNum from the parent.
        /// </summary>
        [HttpDelete]
        [ODataRoute(@"({Code})/CostingDetails({CostingDetailsLineNum})")]
        public IHttpActionResult DeleteItemCostingCostingDetails([FromODataUri] string Code, [FromODataUri] Int32 CostingDetailsLineNum)
        {
            var item = GetObjectInstance(Code);
            // The search runs over the master bean's Childs list and accepts a row only when its
            // line number matches and IsRowFilled is true, so a row that is not filled is skipped
            // even if its U_LineNum matches.
            var udo = (item.CostingDetails as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((IUDOChildBean childBean) => { return (childBean as IItemCostingCostingDetails).U_LineNum == CostingDetailsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled(); });
            if (udo != null)
            {
                // The matched bean's CurrentPosition gives the index that DelRowAtPos on the
                // CostingDetails collection needs.
                var currentIndex = (udo as IAdvancedUDOChildBean).CurrentPosition;
                (item.CostingDetails as IUDOChildBean).DelRowAtPos(currentIndex);
            }
            else
            {
                // When no filled row matches, the request fails and Update is never reached, so
                // the parent is left unchanged.
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
            }
            // Update runs only after a row has been removed, because the else branch above throws.
            Update(item);
            // The delete returns no body on success.
            return Ok();
        }


        /// <summary>
        /// Lists the Coproducts rows of one parent, with OData query options applied in memory up
        /// to an expansion depth of 10.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/Coproducts")]
        public IQueryable<ItemCostingCoproducts> GetItemCostingCoproducts([FromODataUri] string Code)
        {
            var item = GetObjectInstance(Code);
            // Only the Coproducts list is kept from the fully converted parent model.
            return Serializer.ToModel(item).Coproducts.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/Coproducts({CoproductsLineNum})")]
        public SingleResult<ItemCostingCoproducts> GetItemCostingCoproducts([FromODataUri] string Code, [FromODataUri] Int32 CoproductsLineNum)
        {
            var item = GetObjectInstance(Code);
            // Matches on U_LineNum, not on position, and returns the first row when line numbers
            // repeat.
            var model = Serializer.ToModel(item).Coproducts.FirstOrDefault(item1 => { return CoproductsLineNum == item1.U_LineNum;});
            if (model == null)
            {
                throw new NotFoundException(@"Coproducts", @"Coproducts");
            }
            // Wrapped in a one-element queryable so that $select and $expand still apply to the
            // single row.
            return SingleResult.Create(new List<ItemCostingCoproducts>{model}.AsQueryable());
        }

        [HttpPost]
        [ODataRoute(@"({Code})/Coproducts")]
        public IHttpActionResult PostItemCostingCoproducts([FromODataUri] string Code, ItemCostingCoproducts model)
        {
            var item = GetObjectInstance(Code);
            // The per-row Coproducts serializer is fetched by interface type from the serializer
            // handler.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingCoproducts)) as ProcessForceUdoChildBeanSerializer<ItemCostingCoproducts, IItemCostingCoproducts>;
            (item.Coproducts as IUDOChildBean).Add();
            (item.Coproducts as IUDOChildBean).SetCurrentLine((item.Coproducts as IUDOChildBean).Count - 1);
            // Add and SetCurrentLine(Count - 1) above put the cursor on the new empty row, so
            // FillNew fills that row; running FillNew before them would overwrite whichever row
            // the cursor was on.
            serializer.FillNew(item.Coproducts, model);
            // The parent is saved as a whole, including the appended row.
            Update(item);
            // The response is read from the row under the cursor, which is the one just appended.
            return Ok(serializer.ToModel(item.Coproducts));
        }

        [HttpPut]
        [ODataRoute(@"({Code})/Coproducts({CoproductsLineNum})")]
        public IHttpActionResult PutItemCostingCoproducts([FromODataUri] string Code, [FromODataUri] Int32 CoproductsLineNum, ItemCostingCoproducts model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingCoproducts)) as ProcessForceUdoChildBeanSerializer<ItemCostingCoproducts, IItemCostingCoproducts>;
            // Picks the Coproducts row to replace by its U_LineNum.
            var modelIndex = (item.Coproducts as IEnumerable<IItemCostingCoproducts>).FirstOrDefault((IItemCostingCoproducts item1) => CoproductsLineNum == item1.U_LineNum);
            if (modelIndex == null)
            {
                // No match means no change and no call to Update.
                throw new NotFoundException(@"Coproducts not found", @"Coproducts not found");
            }
            // Every value in the request body replaces the stored row's values; use the PATCH
            // route to change only some of them.
            serializer.Update(modelIndex, model);
            // Saved through the parent object.
            Update(item);
            return Ok(serializer.ToModel(modelIndex));
        }

        [HttpPatch]
        [ODataRoute(@"({Code})/Coproducts({CoproductsLineNum})")]
        public IHttpActionResult PatchItemCostingCoproducts([FromODataUri] string Code, [FromODataUri] Int32 CoproductsLineNum, DeepDelta<ItemCostingCoproducts> model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingCoproducts)) as ProcessForceUdoChildBeanSerializer<ItemCostingCoproducts, IItemCostingCoproducts>;
            // Finds the stored Coproducts row by U_LineNum before patching.
            var DBmodel= (item.Coproducts as IEnumerable<IItemCostingCoproducts>).FirstOrDefault((IItemCostingCoproducts item1) => CoproductsLineNum == item1.U_LineNum);
            if (DBmodel == null)
            {
                throw new NotFoundException(@"Coproducts", @"Coproducts");
            }
            // A model snapshot of the stored row serves as the base for the delta.
            var modelInstance = serializer.ToModel(DBmodel);
            // Only the properties sent in the request change on the snapshot.
            model.Patch(modelInstance);
            // The merged snapshot goes back onto the stored row and the parent is then saved.
            serializer.Update(DBmodel, modelInstance);
            Update(item);
            return Ok(serializer.ToModel(DBmodel));
        }

        [HttpDelete]
        [ODataRoute(@"({Code})/Coproducts({CoproductsLineNum})")]
        public IHttpActionResult DeleteItemCostingCoproducts([FromODataUri] string Code, [FromODataUri] Int32 CoproductsLineNum)
        {
            var item = GetObjectInstance(Code);
            // Searches the master's Childs for a filled row with this line number; rows that are
            // not filled never match.
            var udo = (item.Coproducts as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((IUDOChildBean childBean) => { return (childBean as IItemCostingCoproducts).U_LineNum == CoproductsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled(); });
            if (udo != null)
            {
                // The bean's CurrentPosition is passed on as the index to delete on the Coproducts
                // collection.
                var currentIndex = (udo as IAdvancedUDOChildBean).CurrentPosition;
                (item.Coproducts as IUDOChildBean).DelRowAtPos(currentIndex);
            }
            else
            {
                // Nothing is deleted or saved when no filled row has the requested line number.
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
            }
            // Saves the parent once the row is removed.
            Update(item);
            return Ok();
        }


        /// <summary>
        /// Lists the Scrap rows of one parent; filtering happens after the whole parent has been
        /// converted to its model.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/Scrap")]
        public IQueryable<ItemCostingScrap> GetItemCostingScrap([FromODataUri] string Code)
        {
            var item = GetObjectInstance(Code);
            return Serializer.ToModel(item).Scrap.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/Scrap({ScrapLineNum})")]
        public SingleResult<ItemCostingScrap> GetItemCostingScrap([FromODataUri] string Code, [FromODataUri] Int32 ScrapLineNum)
        {
            var item = GetObjectInstance(Code);
            // Selects by U_LineNum; a key with no matching row fails with NotFoundException.
            var model = Serializer.ToModel(item).Scrap.FirstOrDefault(item1 => { return ScrapLineNum == item1.U_LineNum;});
            if (model == null)
            {
                throw new NotFoundException(@"Scrap", @"Scrap");
            }
            // One-element queryable so OData query options still apply to the single result.
            return SingleResult.Create(new List<ItemCostingScrap>{model}.AsQueryable());
        }

        [HttpPost]
        [ODataRoute(@"({Code})/Scrap")]
        public IHttpActionResult PostItemCostingScrap([FromODataUri] string Code, ItemCostingScrap model)
        {
            var item = GetObjectInstance(Code);
            // Serializer for a single Scrap row, distinct from the parent Serializer.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingScrap)) as ProcessForceUdoChildBeanSerializer<ItemCostingScrap, IItemCostingScrap>;
            (item.Scrap as IUDOChildBean).Add();
            (item.Scrap as IUDOChildBean).SetCurrentLine((item.Scrap as IUDOChildBean).Count - 1);
            // Fills the row appended just above, on which SetCurrentLine(Count - 1) placed the
            // cursor; the order Add, SetCurrentLine, FillNew must be kept.
            serializer.FillNew(item.Scrap, model);
            // The parent, now holding the new Scrap row, is passed to Update.
            Update(item);
            // Returned from the cursor row, which is the appended one.
            return Ok(serializer.ToModel(item.Scrap));
        }

        [HttpPut]
        [ODataRoute(@"({Code})/Scrap({ScrapLineNum})")]
        public IHttpActionResult PutItemCostingScrap([FromODataUri] string Code, [FromODataUri] Int32 ScrapLineNum, ItemCostingScrap model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingScrap)) as ProcessForceUdoChildBeanSerializer<ItemCostingScrap, IItemCostingScrap>;
            // The Scrap row to replace is found by U_LineNum.
            var modelIndex = (item.Scrap as IEnumerable<IItemCostingScrap>).FirstOrDefault((IItemCostingScrap item1) => ScrapLineNum == item1.U_LineNum);
            if (modelIndex == null)
            {
                throw new NotFoundException(@"Scrap not found", @"Scrap not found");
            }
            // The whole request model is written onto the matched row before the parent is saved.
            serializer.Update(modelIndex, model);
            Update(item);
            return Ok(serializer.ToModel(modelIndex));
        }

        [HttpPatch]
        [ODataRoute(@"({Code})/Scrap({ScrapLineNum})")]
        public IHttpActionResult PatchItemCostingScrap([FromODataUri] string Code, [FromODataUri] Int32 ScrapLineNum, DeepDelta<ItemCostingScrap> model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingScrap)) as ProcessForceUdoChildBeanSerializer<ItemCostingScrap, IItemCostingScrap>;
            // Locates the stored Scrap row to patch by U_LineNum.
            var DBmodel= (item.Scrap as IEnumerable<IItemCostingScrap>).FirstOrDefault((IItemCostingScrap item1) => ScrapLineNum == item1.U_LineNum);
            if (DBmodel == null)
            {
                throw new NotFoundException(@"Scrap", @"Scrap");
            }
            // The stored row converted to a model provides the base values for the merge.
            var modelInstance = serializer.ToModel(DBmodel);
            // Applies only the sent properties, so any property the client omits keeps its stored
            // value.
            model.Patch(modelInstance);
            // Writes the merged values back and then saves the parent.
            serializer.Update(DBmodel, modelInstance);
            Update(item);
            return Ok(serializer.ToModel(DBmodel));
        }

        [HttpDelete]
        [ODataRoute(@"({Code})/Scrap({ScrapLineNum})")]
        public IHttpActionResult DeleteItemCostingScrap([FromODataUri] string Code, [FromODataUri] Int32 ScrapLineNum)
        {
            var item = GetObjectInstance(Code);
            // Same Childs search as the other deletes: the line number must match and IsRowFilled
            // must be true.
            var udo = (item.Scrap as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((IUDOChildBean childBean) => { return (childBean as IItemCostingScrap).U_LineNum == ScrapLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled(); });
            if (udo != null)
            {
                // The matched bean's cursor position becomes the index removed from the Scrap
                // collection.
                var currentIndex = (udo as IAdvancedUDOChildBean).CurrentPosition;
                (item.Scrap as IUDOChildBean).DelRowAtPos(currentIndex);
            }
            else
            {
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
            }
            // Only reached after a successful removal.
            Update(item);
            return Ok();
        }


        /// <summary>
        /// Lists the RolledCostPrecision rows; OData options apply to the in-memory list with
        /// expansion capped at depth 10.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/RolledCostPrecision")]
        public IQueryable<ItemCostingRolledCostPrecision> GetItemCostingRolledCostPrecision([FromODataUri] string Code)
        {
            var item = GetObjectInstance(Code);
            return Serializer.ToModel(item).RolledCostPrecision.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/RolledCostPrecision({RolledCostPrecisionLineNum})")]
        public SingleResult<ItemCostingRolledCostPrecision> GetItemCostingRolledCostPrecision([FromODataUri] string Code, [FromODataUri] Int32 RolledCostPrecisionLineNum)
        {
            var item = GetObjectInstance(Code);
            // Matching is by U_LineNum; with repeated line numbers the first row is returned.
            var model = Serializer.ToModel(item).RolledCostPrecision.FirstOrDefault(item1 => { return RolledCostPrecisionLineNum == item1.U_LineNum;});
            if (model == null)
            {
                throw new NotFoundException(@"RolledCostPrecision", @"RolledCostPrecision");
            }
            // Wrapped so SingleResult and EnableQuery can shape the one row.
            return SingleResult.Create(new List<ItemCostingRolledCostPrecision>{model}.AsQueryable());
        }

        [HttpPost]
        [ODataRoute(@"({Code})/RolledCostPrecision")]
        public IHttpActionResult PostItemCostingRolledCostPrecision([FromODataUri] string Code, ItemCostingRolledCostPrecision model)
        {
            var item = GetObjectInstance(Code);
            // Row-level serializer for RolledCostPrecision, looked up by its interface type.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingRolledCostPrecision)) as ProcessForceUdoChildBeanSerializer<ItemCostingRolledCostPrecision, IItemCostingRolledCostPrecision>;
            (item.RolledCostPrecision as IUDOChildBean).Add();
            (item.RolledCostPrecision as IUDOChildBean).SetCurrentLine((item.RolledCostPrecision as IUDOChildBean).Count - 1);
            // FillNew targets the row the cursor was moved to after Add, that is, the last index
            // Count - 1.
            serializer.FillNew(item.RolledCostPrecision, model);
            // The new row is saved as part of the parent.
            Update(item);
            // Returns the appended row as read back through the cursor.
            return Ok(serializer.ToModel(item.RolledCostPrecision));
        }

        [HttpPut]
        [ODataRoute(@"({Code})/RolledCostPrecision({RolledCostPrecisionLineNum})")]
        public IHttpActionResult PutItemCostingRolledCostPrecision([FromODataUri] string Code, [FromODataUri] Int32 RolledCostPrecisionLineNum, ItemCostingRolledCostPrecision model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingRolledCostPrecision)) as ProcessForceUdoChildBeanSerializer<ItemCostingRolledCostPrecision, IItemCostingRolledCostPrecision>;
            // Finds the RolledCostPrecision row to replace by U_LineNum.
            var modelIndex = (item.RolledCostPrecision as IEnumerable<IItemCostingRolledCostPrecision>).FirstOrDefault((IItemCostingRolledCostPrecision item1) => RolledCostPrecisionLineNum == item1.U_LineNum);
            if (modelIndex == null)
            {
                throw new NotFoundException(@"RolledCostPrecision not found", @"RolledCostPrecision not found");
            }
            // Overwrites the matched row with the full request model before the parent is saved.
            serializer.Update(modelIndex, model);
            Update(item);
            return Ok(serializer.ToModel(modelIndex));
        }

        [HttpPatch]
        [ODataRoute(@"({Code})/RolledCostPrecision({RolledCostPrecisionLineNum})")]
        public IHttpActionResult PatchItemCostingRolledCostPrecision([FromODataUri] string Code, [FromODataUri] Int32 RolledCostPrecisionLineNum, DeepDelta<ItemCostingRolledCostPrecision> model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingRolledCostPrecision)) as ProcessForceUdoChildBeanSerializer<ItemCostingRolledCostPrecision, IItemCostingRolledCostPrecision>;
            // The stored RolledCostPrecision row is found by its line number.
            var DBmodel= (item.RolledCostPrecision as IEnumerable<IItemCostingRolledCostPrecision>).FirstOrDefault((IItemCostingRolledCostPrecision item1) => RolledCostPrecisionLineNum == item1.U_LineNum);
            if (DBmodel == null)
            {
                throw new NotFoundException(@"RolledCostPrecision", @"RolledCostPrecision");
            }
            // Snapshot of the stored row so the delta has base values.
            var modelInstance = serializer.ToModel(DBmodel);
            // Properties absent from the delta keep the snapshot's values.
            model.Patch(modelInstance);
            // The merged snapshot replaces the row's values, then the parent is saved.
            serializer.Update(DBmodel, modelInstance);
            Update(item);
            return Ok(serializer.ToModel(DBmodel));
        }

        [HttpDelete]
        [ODataRoute(@"({Code})/RolledCostPrecision({RolledCostPrecisionLineNum})")]
        public IHttpActionResult DeleteItemCostingRolledCostPrecision([FromODataUri] string Code, [FromODataUri] Int32 RolledCostPrecisionLineNum)
        {
            var item = GetObjectInstance(Code);
            // Only a filled row whose U_LineNum equals the key is chosen for removal.
            var udo = (item.RolledCostPrecision as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((IUDOChildBean childBean) => { return (childBean as IItemCostingRolledCostPrecision).U_LineNum == RolledCostPrecisionLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled(); });
            if (udo != null)
            {
                // CurrentPosition of that bean is the index passed to DelRowAtPos.
                var currentIndex = (udo as IAdvancedUDOChildBean).CurrentPosition;
                (item.RolledCostPrecision as IUDOChildBean).DelRowAtPos(currentIndex);
            }
            else
            {
                // Without a match the request fails before Update, leaving the parent untouched.
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
            }
            Update(item);
            return Ok();
        }


        /// <summary>
        /// Lists the OverheadCosts rows after converting the whole parent to its model.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/OverheadCosts")]
        public IQueryable<ItemCostingOverheadCosts> GetItemCostingOverheadCosts([FromODataUri] string Code)
        {
            var item = GetObjectInstance(Code);
            return Serializer.ToModel(item).OverheadCosts.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/OverheadCosts({OverheadCostsLineNum})")]
        public SingleResult<ItemCostingOverheadCosts> GetItemCostingOverheadCosts([FromODataUri] string Code, [FromODataUri] Int32 OverheadCostsLineNum)
        {
            var item = GetObjectInstance(Code);
            // Picks the first OverheadCosts row whose U_LineNum equals the key.
            var model = Serializer.ToModel(item).OverheadCosts.FirstOrDefault(item1 => { return OverheadCostsLineNum == item1.U_LineNum;});
            if (model == null)
            {
                throw new NotFoundException(@"OverheadCosts", @"OverheadCosts");
            }
            // Returned as a one-row queryable so query options still work.
            return SingleResult.Create(new List<ItemCostingOverheadCosts>{model}.AsQueryable());
        }

        [HttpPost]
        [ODataRoute(@"({Code})/OverheadCosts")]
        public IHttpActionResult PostItemCostingOverheadCosts([FromODataUri] string Code, ItemCostingOverheadCosts model)
        {
            var item = GetObjectInstance(Code);
            // Serializer for one OverheadCosts row.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingOverheadCosts)) as ProcessForceUdoChildBeanSerializer<ItemCostingOverheadCosts, IItemCostingOverheadCosts>;
            (item.OverheadCosts as IUDOChildBean).Add();
            (item.OverheadCosts as IUDOChildBean).SetCurrentLine((item.OverheadCosts as IUDOChildBean).Count - 1);
            // Add and SetCurrentLine(Count - 1) above make the new row current, so FillNew does
            // not touch existing rows.
            serializer.FillNew(item.OverheadCosts, model);
            // The parent is saved with the added row.
            Update(item);
            // The response reflects the appended row under the cursor.
            return Ok(serializer.ToModel(item.OverheadCosts));
        }

        [HttpPut]
        [ODataRoute(@"({Code})/OverheadCosts({OverheadCostsLineNum})")]
        public IHttpActionResult PutItemCostingOverheadCosts([FromODataUri] string Code, [FromODataUri] Int32 OverheadCostsLineNum, ItemCostingOverheadCosts model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingOverheadCosts)) as ProcessForceUdoChildBeanSerializer<ItemCostingOverheadCosts, IItemCostingOverheadCosts>;
            // The OverheadCosts row to replace is selected by its line number.
            var modelIndex = (item.OverheadCosts as IEnumerable<IItemCostingOverheadCosts>).FirstOrDefault((IItemCostingOverheadCosts item1) => OverheadCostsLineNum == item1.U_LineNum);
            if (modelIndex == null)
            {
                throw new NotFoundException(@"OverheadCosts not found", @"OverheadCosts not found");
            }
            // Full replacement of the matched row with the request model.
            serializer.Update(modelIndex, model);
            Update(item);
            return Ok(serializer.ToModel(modelIndex));
        }

        [HttpPatch]
        [ODataRoute(@"({Code})/OverheadCosts({OverheadCostsLineNum})")]
        public IHttpActionResult PatchItemCostingOverheadCosts([FromODataUri] string Code, [FromODataUri] Int32 OverheadCostsLineNum, DeepDelta<ItemCostingOverheadCosts> model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingOverheadCosts)) as ProcessForceUdoChildBeanSerializer<ItemCostingOverheadCosts, IItemCostingOverheadCosts>;
            // Finds the stored OverheadCosts row for the patch.
            var DBmodel= (item.OverheadCosts as IEnumerable<IItemCostingOverheadCosts>).FirstOrDefault((IItemCostingOverheadCosts item1) => OverheadCostsLineNum == item1.U_LineNum);
            if (DBmodel == null)
            {
                throw new NotFoundException(@"OverheadCosts", @"OverheadCosts");
            }
            // Converts the stored row so the delta can be applied to a complete model.
            var modelInstance = serializer.ToModel(DBmodel);
            // Only the fields present in the request change.
            model.Patch(modelInstance);
            // Writes the merged model back, then the whole parent is saved.
            serializer.Update(DBmodel, modelInstance);
            Update(item);
            return Ok(serializer.ToModel(DBmodel));
        }

        [HttpDelete]
        [ODataRoute(@"({Code})/OverheadCosts({OverheadCostsLineNum})")]
        public IHttpActionResult DeleteItemCostingOverheadCosts([FromODataUri] string Code, [FromODataUri] Int32 OverheadCostsLineNum)
        {
            var item = GetObjectInstance(Code);
            // Searches the master's Childs for a filled row carrying the requested line number.
            var udo = (item.OverheadCosts as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((IUDOChildBean childBean) => { return (childBean as IItemCostingOverheadCosts).U_LineNum == OverheadCostsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled(); });
            if (udo != null)
            {
                // The matched bean's position is the index handed to DelRowAtPos.
                var currentIndex = (udo as IAdvancedUDOChildBean).CurrentPosition;
                (item.OverheadCosts as IUDOChildBean).DelRowAtPos(currentIndex);
            }
            else
            {
                // Nothing is removed or saved without a matching filled row.
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
            }
            Update(item);
            return Ok();
        }


        /// <summary>
        /// Lists CostedBomLines rows; query options are applied in memory.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/CostedBomLines")]
        public IQueryable<ItemCostingCostedBomLines> GetItemCostingCostedBomLines([FromODataUri] string Code)
        {
            var item = GetObjectInstance(Code);
            return Serializer.ToModel(item).CostedBomLines.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth=10)]
        [ODataRoute(@"({Code})/CostedBomLines({CostedBomLinesLineNum})")]
        public SingleResult<ItemCostingCostedBomLines> GetItemCostingCostedBomLines([FromODataUri] string Code, [FromODataUri] Int32 CostedBomLinesLineNum)
        {
            var item = GetObjectInstance(Code);
            // Matches on U_LineNum, not on the row's index.
            var model = Serializer.ToModel(item).CostedBomLines.FirstOrDefault(item1 => { return CostedBomLinesLineNum == item1.U_LineNum;});
            if (model == null)
            {
                throw new NotFoundException(@"CostedBomLines", @"CostedBomLines");
            }
            // Wrapped in a one-element queryable for SingleResult.
            return SingleResult.Create(new List<ItemCostingCostedBomLines>{model}.AsQueryable());
        }

        [HttpPost]
        [ODataRoute(@"({Code})/CostedBomLines")]
        public IHttpActionResult PostItemCostingCostedBomLines([FromODataUri] string Code, ItemCostingCostedBomLines model)
        {
            var item = GetObjectInstance(Code);
            // Row serializer for CostedBomLines, looked up by interface type.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingCostedBomLines)) as ProcessForceUdoChildBeanSerializer<ItemCostingCostedBomLines, IItemCostingCostedBomLines>;
            (item.CostedBomLines as IUDOChildBean).Add();
            (item.CostedBomLines as IUDOChildBean).SetCurrentLine((item.CostedBomLines as IUDOChildBean).Count - 1);
            // Fills the newly appended row, which SetCurrentLine made current at index Count - 1.
            serializer.FillNew(item.CostedBomLines, model);
            // Saves the parent together with the added row.
            Update(item);
            // Reads back the cursor row, which is the one just added.
            return Ok(serializer.ToModel(item.CostedBomLines));
        }

        [HttpPut]
        [ODataRoute(@"({Code})/CostedBomLines({CostedBomLinesLineNum})")]
        public IHttpActionResult PutItemCostingCostedBomLines([FromODataUri] string Code, [FromODataUri] Int32 CostedBomLinesLineNum, ItemCostingCostedBomLines model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingCostedBomLines)) as ProcessForceUdoChildBeanSerializer<ItemCostingCostedBomLines, IItemCostingCostedBomLines>;
            // Locates the CostedBomLines row to replace by line number.
            var modelIndex = (item.CostedBomLines as IEnumerable<IItemCostingCostedBomLines>).FirstOrDefault((IItemCostingCostedBomLines item1) => CostedBomLinesLineNum == item1.U_LineNum);
            if (modelIndex == null)
            {
                throw new NotFoundException(@"CostedBomLines not found", @"CostedBomLines not found");
            }
            // The full request model overwrites the matched row, then the parent is saved.
            serializer.Update(modelIndex, model);
            Update(item);
            return Ok(serializer.ToModel(modelIndex));
        }

        [HttpPatch]
        [ODataRoute(@"({Code})/CostedBomLines({CostedBomLinesLineNum})")]
        public IHttpActionResult PatchItemCostingCostedBomLines([FromODataUri] string Code, [FromODataUri] Int32 CostedBomLinesLineNum, DeepDelta<ItemCostingCostedBomLines> model)
        {
            var item = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemCostingCostedBomLines)) as ProcessForceUdoChildBeanSerializer<ItemCostingCostedBomLines, IItemCostingCostedBomLines>;
            // Finds the stored row to patch.
            var DBmodel= (item.CostedBomLines as IEnumerable<IItemCostingCostedBomLines>).FirstOrDefault((IItemCostingCostedBomLines item1) => CostedBomLinesLineNum == item1.U_LineNum);
            if (DBmodel == null)
            {
                throw new NotFoundException(@"CostedBomLines", @"CostedBomLines");
            }
            // The current values serve as the base for the partial update.
            var modelInstance = serializer.ToModel(DBmodel);
            // Only the sent properties are changed on the base model.
            model.Patch(modelInstance);
            // The merged model is written back before the parent is saved.
            serializer.Update(DBmodel, modelInstance);
            Update(item);
            return Ok(serializer.ToModel(DBmodel));
        }

        [HttpDelete]
        [ODataRoute(@"({Code})/CostedBomLines({CostedBomLinesLineNum})")]
        public IHttpActionResult DeleteItemCostingCostedBomLines([FromODataUri] string Code, [FromODataUri] Int32 CostedBomLinesLineNum)
        {
            var item = GetObjectInstance(Code);
            // Only filled rows in the master's Childs with the requested line number qualify for
            // deletion.
            var udo = (item.CostedBomLines as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault((IUDOChildBean childBean) => { return (childBean as IItemCostingCostedBomLines).U_LineNum == CostedBomLinesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled(); });
            if (udo != null)
            {
                // The row is removed by the matched bean's cursor position, not by its line
                // number.
                var currentIndex = (udo as IAdvancedUDOChildBean).CurrentPosition;
                (item.CostedBomLines as IUDOChildBean).DelRowAtPos(currentIndex);
            }
            else
            {
                // Fails before Update when no filled row matches.
                throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
            }
            // Saves the parent after the row is removed.
            Update(item);
            return Ok();
        }

    }

}
