/*
 * Serves planning scenario records over OData: the base controller handles the header, and this
 * class adds nested routes for each child collection and actions that run MRP, read its result
 * files and save its recommendations. Every child route loads the scenario with GetObjectInstance.
 * Reads go through the serialized model; writes change the live entity and then save the whole
 * scenario with one Update. RunScenario runs MRP on a background task, writes JSON files named
 * after a temporary id into an MRP folder under the roaming application-data folder, and stores
 * their base path in U_Result. The result readers rebuild file names from that base plus a suffix,
 * and IsInMrpFolder gates every file read.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.Core.Connection;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Testing;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Services;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.View;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using CylaLia.ProcessForce.AppEngine.Plugin.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NLog;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Enumerators = CylaLia.ProcessForce.API.Enumerators;
using UnitTestingConstaints = CylaLia.Core.Testing.UnitTestingConstaints;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Every relative ODataRoute below hangs off this prefix, so a warehouse row is addressed as
    /// Scenario('S1')/Warehouses(3), with the key in parentheses followed by the child segment.
    /// </summary>
    [ODataRoutePrefix("Scenario")]
    public class ScenarioController : ProcessForceODataController<Scenario, IScenario, string>
    {
        /// <summary>
        /// These suffixes are joined to the base path in U_Result as
        /// "&lt;base&gt;.&lt;suffix&gt;.json". For example, base "...\MRP\ab12" gives
        /// "...\MRP\ab12.ConsumedForecasts.json". RunScenario writes the files with these constants
        /// and the Get readers look them up with the same constants, so changing one value orphans
        /// files written before the change.
        /// </summary>
        public static readonly string RESULTS_SUFFIX = "Results";
        public static readonly string FORECASTS_SUFFIX = "ConsumedForecasts";
        public static readonly string RECOMMENDATIONS_SUFFIX = "Recommendations";

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// TableName, KeyName and ObjectType are handed to the base controller. The same table name
        /// is also hard-coded in the raw SQL in RunScenario, so a rename has to touch both places.
        /// </summary>
        protected override string TableName => "@CT_PF_OSCE";
        protected override string KeyName => "Code";
        protected override string ObjectType => "Scenario";

        /// <summary>
        /// Tells the base controller to use its Version2 handling for this entity.
        /// </summary>
        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion
        {
            get
            {
                return CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Version2;
            }
        }

        #region ScenarioWhsInfo
        /// <summary>
        /// Loads the whole scenario and serializes it to its model. The model's Warehouses list
        /// then becomes a queryable, so EnableQuery applies $filter, $orderby and $expand in
        /// memory, with expansion nested at most 10 levels.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Warehouses")]
        public IQueryable<ScenarioWhsInfo> GetScenarioWhsInfo([FromODataUri()] string Code)
        {
            var entity = GetObjectInstance(Code);
            return (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Warehouses.AsQueryable();
        }

        /// <summary>
        /// Finds the row by the value of U_LineNum, not by its index in the list. If no row carries
        /// that number, the route throws NotFoundException instead of returning an empty
        /// SingleResult.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Warehouses({WarehousesLineNum})")]
        public SingleResult<ScenarioWhsInfo> GetScenarioWhsInfo([FromODataUri()] string Code, [FromODataUri()] int WarehousesLineNum)
        {
            var entity = GetObjectInstance(Code);
            var item = (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Warehouses.FirstOrDefault(line => WarehousesLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("Warehouses", "Warehouses");
            return SingleResult.Create(new List<ScenarioWhsInfo> { item }.AsQueryable());
        }

        /// <summary>
        /// Appends a row to the live Warehouses collection, makes it the current line, fills it
        /// from the model, and then saves the scenario. The response is built from the collection's
        /// current line, which is the row just added.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Warehouses")]
        public IHttpActionResult PostScenarioWhsInfo([FromODataUri()] string Code, ScenarioWhsInfo model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioWhsInfo)) as ProcessForceUdoChildBeanSerializer<ScenarioWhsInfo, IScenarioWhsInfo>;
            entity.Warehouses.Add();
            // Count - 1 is the index of the row Add just appended. For example, with 3 existing
            // rows Count becomes 4 and index 3 is selected. FillNew writes into whichever line is
            // current, so this call must come between Add and FillNew.
            entity.Warehouses.SetCurrentLine(entity.Warehouses.Count - 1);
            childSerializer.FillNew(entity.Warehouses, model);
            Update(entity);
            return Ok(childSerializer.ToModel(entity.Warehouses));

        }

        /// <summary>
        /// Replaces the row's fields from the full model. The search runs over the live collection,
        /// so child is the bean itself: the serializer writes onto it, and Update(entity) persists
        /// it as part of the scenario.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Warehouses({WarehousesLineNum})")]
        public IHttpActionResult PutScenarioWhsInfo([FromODataUri()] string Code, [FromODataUri()] int WarehousesLineNum, ScenarioWhsInfo model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioWhsInfo)) as ProcessForceUdoChildBeanSerializer<ScenarioWhsInfo, IScenarioWhsInfo>;

            var child = entity.Warehouses.FirstOrDefault(item => WarehousesLineNum == item.U_LineNum);
            if (child == null) throw new NotFoundException("Warehouses not found", "Warehouses not found");

            childSerializer.Update(child, model);
            Update(entity);

            return Ok(childSerializer.ToModel(child));
        }


        /// <summary>
        /// Unlike Put, this applies only the fields the client sent. The stored row is first
        /// converted to a model, the delta is patched onto that copy, and the merged copy is
        /// written back, so any field left out of the request keeps its stored value.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Warehouses({WarehousesLineNum})")]
        public IHttpActionResult PatchScenarioWhsInfo([FromODataUri()] string Code, [FromODataUri()] int WarehousesLineNum, DeepDelta<ScenarioWhsInfo> model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioWhsInfo)) as ProcessForceUdoChildBeanSerializer<ScenarioWhsInfo, IScenarioWhsInfo>;

            var child = entity.Warehouses.FirstOrDefault(item => WarehousesLineNum == item.U_LineNum);
            if (child == null) throw new NotFoundException("Warehouses", "Warehouses");

            var rowModel = childSerializer.ToModel(child);
            model.Patch(rowModel);
            childSerializer.Update(child, rowModel);
            Update(entity);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// Searches the Childs of the collection's master bean rather than the Warehouses
        /// collection. A match needs the line number and IsRowFilled, so an unfilled row never
        /// qualifies. The matched bean's CurrentPosition is the index passed to DelRowAtPos. The
        /// removal is saved only by the Update that follows; on no match, NotFoundException is
        /// thrown before anything is saved.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Warehouses({WarehousesLineNum})")]
        public IHttpActionResult DeleteScenarioWhsInfo([FromODataUri()] string Code, [FromODataUri()] int WarehousesLineNum)
        {
            var entity = GetObjectInstance(Code);
            var deleteItem = (entity.Warehouses as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
            {
                return (childBean as IScenarioWhsInfo).U_LineNum == WarehousesLineNum
                    && (childBean as IAdvancedUDOChildBean).IsRowFilled();
            });
            if (deleteItem != null)
            {
                int position = (deleteItem as IAdvancedUDOChildBean).CurrentPosition;
                entity.Warehouses.DelRowAtPos(position);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(entity);
            return Ok();
        }
        #endregion



        #region ScenarioRestrctions
        /// <summary>
        /// The Restrictions routes follow the same split as the warehouse ones: reads use a freshly
        /// serialized model, and writes use the live entity followed by one Update of the whole
        /// scenario.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Restrictions")]
        public IQueryable<ScenarioRestrictions> GetScenarioRestrictions([FromODataUri()] string Code)
        {
            var entity = GetObjectInstance(Code);
            return (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Restrictions.AsQueryable();
        }

        /// <summary>
        /// The lookup compares the URL number with each restriction's U_LineNum; a miss raises
        /// NotFoundException named "Restrictions".
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Restrictions({RestrictionsLineNum})")]
        public SingleResult<ScenarioRestrictions> GetScenarioRestrictions([FromODataUri()] string Code, [FromODataUri()] int RestrictionsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var item = (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Restrictions.FirstOrDefault(line => RestrictionsLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("Restrictions", "Restrictions");
            return SingleResult.Create(new List<ScenarioRestrictions> { item }.AsQueryable());
        }

        /// <summary>
        /// Add, select, fill and save run in that fixed order. For example, with no restrictions
        /// yet, Count becomes 1, index 0 is selected, and FillNew writes the model into it.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Restrictions")]
        public IHttpActionResult PostScenarioRestrictions([FromODataUri()] string Code, ScenarioRestrictions model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioRestrictions)) as ProcessForceUdoChildBeanSerializer<ScenarioRestrictions, IScenarioRestrictions>;
            entity.Restrictions.Add();
            entity.Restrictions.SetCurrentLine(entity.Restrictions.Count - 1);
            childSerializer.FillNew(entity.Restrictions, model);
            Update(entity);
            return Ok(childSerializer.ToModel(entity.Restrictions));

        }

        /// <summary>
        /// Put writes every field of the incoming model onto the matched live row, so fields the
        /// client leaves unset are written as the model's values rather than being kept.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Restrictions({RestrictionsLineNum})")]
        public IHttpActionResult PutScenarioRestrictions([FromODataUri()] string Code, [FromODataUri()] int RestrictionsLineNum, ScenarioRestrictions model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioRestrictions)) as ProcessForceUdoChildBeanSerializer<ScenarioRestrictions, IScenarioRestrictions>;

            var child = entity.Restrictions.FirstOrDefault(item => RestrictionsLineNum == item.U_LineNum);
            if (child == null) throw new NotFoundException("Restrictions not found", "Restrictions not found");

            childSerializer.Update(child, model);
            Update(entity);

            return Ok(childSerializer.ToModel(child));
        }


        /// <summary>
        /// The delta is applied to a model built from the stored row, so only the sent properties
        /// change before the row is written back and saved.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Restrictions({RestrictionsLineNum})")]
        public IHttpActionResult PatchScenarioRestrictions([FromODataUri()] string Code, [FromODataUri()] int RestrictionsLineNum, DeepDelta<ScenarioRestrictions> model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioRestrictions)) as ProcessForceUdoChildBeanSerializer<ScenarioRestrictions, IScenarioRestrictions>;

            var child = entity.Restrictions.FirstOrDefault(item => RestrictionsLineNum == item.U_LineNum);
            if (child == null) throw new NotFoundException("Restrictions", "Restrictions");

            var rowModel = childSerializer.ToModel(child);
            model.Patch(rowModel);
            childSerializer.Update(child, rowModel);
            Update(entity);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// The row is found among the master bean's Childs by line number and filled state, then
        /// removed by its CurrentPosition; the scenario is saved only after the removal.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Restrictions({RestrictionsLineNum})")]
        public IHttpActionResult DeleteScenarioRestrictions([FromODataUri()] string Code, [FromODataUri()] int RestrictionsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var deleteItem = (entity.Restrictions as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
            {
                return (childBean as IScenarioRestrictions).U_LineNum == RestrictionsLineNum
                    && (childBean as IAdvancedUDOChildBean).IsRowFilled();
            });
            if (deleteItem != null)
            {
                int position = (deleteItem as IAdvancedUDOChildBean).CurrentPosition;
                entity.Restrictions.DelRowAtPos(position);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(entity);
            return Ok();
        }
        #endregion



        #region ScanarioItems
        /// <summary>
        /// Item rows are the parents of both lead-time collections further down. Those child rows
        /// link to an item through its U_ItemCode and U_Revision, not through its line number.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items")]
        public IQueryable<ScanarioItems> GetScanarioItems([FromODataUri()] string Code)
        {
            var entity = GetObjectInstance(Code);
            return (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Items.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public SingleResult<ScanarioItems> GetScanarioItems([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var item = (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Items.FirstOrDefault(line => ItemsLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("Items", "Items");
            return SingleResult.Create(new List<ScanarioItems> { item }.AsQueryable());
        }

        /// <summary>
        /// The new item row's U_ItemCode and U_Revision are the values that lead-time rows created
        /// later under Items(n) copy in order to link to it.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Items")]
        public IHttpActionResult PostScanarioItems([FromODataUri()] string Code, ScanarioItems model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScanarioItems)) as ProcessForceUdoChildBeanSerializer<ScanarioItems, IScanarioItems>;
            entity.Items.Add();
            entity.Items.SetCurrentLine(entity.Items.Count - 1);
            childSerializer.FillNew(entity.Items, model);
            Update(entity);
            return Ok(childSerializer.ToModel(entity.Items));

        }

        /// <summary>
        /// The row is matched on U_LineNum in the live Items collection. Put overwrites all its
        /// fields from the model, including the item code and revision that lead-time rows use to
        /// find their parent.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult PutScanarioItems([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, ScanarioItems model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScanarioItems)) as ProcessForceUdoChildBeanSerializer<ScanarioItems, IScanarioItems>;

            var child = entity.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (child == null) throw new NotFoundException("Items not found", "Items not found");

            childSerializer.Update(child, model);
            Update(entity);

            return Ok(childSerializer.ToModel(child));
        }


        /// <summary>
        /// Builds a model from the stored item row, lets the delta overwrite only the sent
        /// properties, and writes the merged model back before saving.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult PatchScanarioItems([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, DeepDelta<ScanarioItems> model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScanarioItems)) as ProcessForceUdoChildBeanSerializer<ScanarioItems, IScanarioItems>;

            var child = entity.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (child == null) throw new NotFoundException("Items", "Items");

            var rowModel = childSerializer.ToModel(child);
            model.Patch(rowModel);
            childSerializer.Update(child, rowModel);
            Update(entity);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// Removes only the item row itself; this method does not touch ItemsVendorLeadTimes or
        /// ItemsVendorInternalLeadTimes. The row is found among the master bean's Childs by line
        /// number and filled state.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        public IHttpActionResult DeleteScanarioItems([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var deleteItem = (entity.Items as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
            {
                return (childBean as IScanarioItems).U_LineNum == ItemsLineNum
                    && (childBean as IAdvancedUDOChildBean).IsRowFilled();
            });
            if (deleteItem != null)
            {
                int position = (deleteItem as IAdvancedUDOChildBean).CurrentPosition;
                entity.Items.DelRowAtPos(position);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(entity);
            return Ok();
        }
        #endregion



        #region ScenarioItemsVendorLeadTimes
        /// <summary>
        /// In the serialized model, lead times are nested under their item. The parent item is
        /// found by ItemsLineNum first, and a missing item raises NotFoundException before any lead
        /// time is read.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorLeadTimes")]
        public IQueryable<ScenarioItemsVendorLeadTimes> GetScenarioItemsVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum)
        {

            var entity = GetObjectInstance(Code);
            var items = (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (items == null) throw new NotFoundException("Items", "Items");
            return items.ItemsVendorLeadTimes.AsQueryable();
        }

        /// <summary>
        /// Two-level lookup: first the item by ItemsLineNum, then the lead time by its own line
        /// number inside that item's nested list. Each miss raises its own NotFoundException, so
        /// the message shows which level failed.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorLeadTimes({ItemsVendorLeadTimesLineNum})")]
        public SingleResult<ScenarioItemsVendorLeadTimes> GetScenarioItemsVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, [FromODataUri()] int ItemsVendorLeadTimesLineNum)
        {
            var entity = GetObjectInstance(Code);
            var items = (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Items.FirstOrDefault(line => ItemsLineNum == line.U_LineNum);
            if (items == null) throw new NotFoundException("Items", "Items");

            var item = items.ItemsVendorLeadTimes.FirstOrDefault(line => ItemsVendorLeadTimesLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("ItemsVendorLeadTimes", "ItemsVendorLeadTimes");
            return SingleResult.Create(new List<ScenarioItemsVendorLeadTimes> { item }.AsQueryable());
        }

        /// <summary>
        /// On the live entity, lead times are one flat collection shared by all items. The link to
        /// the parent is made by copying its item code and revision onto the new row. For example,
        /// an item row with code A-100 and revision 02 gives a new lead-time row with those two
        /// values.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorLeadTimes")]
        public IHttpActionResult PostScenarioItemsVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, ScenarioItemsVendorLeadTimes model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioItemsVendorLeadTimes)) as ProcessForceUdoChildBeanSerializer<ScenarioItemsVendorLeadTimes, IScenarioItemsVendorLeadTimes>;
            var items = entity.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (items == null)
            { throw new NotFoundException("Items", "Items"); }

            entity.ItemsVendorLeadTimes.Add();
            entity.ItemsVendorLeadTimes.SetCurrentLine(entity.ItemsVendorLeadTimes.Count - 1);
            // These values are assigned after SetCurrentLine, so they land on the row Add created,
            // and before FillNew writes the model fields.
            entity.ItemsVendorLeadTimes.U_ItemCode = items.U_ItemCode;
            entity.ItemsVendorLeadTimes.U_Revision = items.U_Revision;
            childSerializer.FillNew(entity.ItemsVendorLeadTimes, model);
            Update(entity);
            return Ok(childSerializer.ToModel(entity.ItemsVendorLeadTimes));

        }

        /// <summary>
        /// Because the flat collection holds lead times for all items, a row must match the line
        /// number and also the parent's item code and revision.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorLeadTimes({ItemsVendorLeadTimesLineNum})")]
        public IHttpActionResult PutScenarioItemsVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, [FromODataUri()] int ItemsVendorLeadTimesLineNum, ScenarioItemsVendorLeadTimes model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioItemsVendorLeadTimes)) as ProcessForceUdoChildBeanSerializer<ScenarioItemsVendorLeadTimes, IScenarioItemsVendorLeadTimes>;

            var Items = entity.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (Items == null) throw new NotFoundException("Items not found", "Items not found");

            var child = entity.ItemsVendorLeadTimes.FirstOrDefault(item => ItemsVendorLeadTimesLineNum == item.U_LineNum && Items.U_ItemCode == item.U_ItemCode && Items.U_Revision == item.U_Revision);
            if (child == null) throw new NotFoundException("ItemsVendorLeadTimes not found", "ItemsVendorLeadTimes not found");

            childSerializer.Update(child, model);
            Update(entity);

            return Ok(childSerializer.ToModel(child));
        }


        /// <summary>
        /// Same three-part match as Put; then the stored row is converted to a model, patched with
        /// the sent fields only, and written back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorLeadTimes({ItemsVendorLeadTimesLineNum})")]
        public IHttpActionResult PatchScenarioItemsVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, [FromODataUri()] int ItemsVendorLeadTimesLineNum, DeepDelta<ScenarioItemsVendorLeadTimes> model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioItemsVendorLeadTimes)) as ProcessForceUdoChildBeanSerializer<ScenarioItemsVendorLeadTimes, IScenarioItemsVendorLeadTimes>;

            var Items = entity.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (Items == null) throw new NotFoundException("Items", "Items");


            var child = entity.ItemsVendorLeadTimes.FirstOrDefault(item => ItemsVendorLeadTimesLineNum == item.U_LineNum && Items.U_ItemCode == item.U_ItemCode && Items.U_Revision == item.U_Revision);
            if (child == null) throw new NotFoundException("ItemsVendorLeadTimes", "ItemsVendorLeadTimes");

            var rowModel = childSerializer.ToModel(child);
            model.Patch(rowModel);
            childSerializer.Update(child, rowModel);
            Update(entity);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// Deletes by matching item code, revision, line number and filled state over the master
        /// bean's Childs, then removes the row at the matched bean's CurrentPosition. A miss throws
        /// NotFoundException named "Items".
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorLeadTimes({ItemsVendorLeadTimesLineNum})")]
        public IHttpActionResult DeleteScenarioItemsVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, [FromODataUri()] int ItemsVendorLeadTimesLineNum)
        {
            var entity = GetObjectInstance(Code);
            var Items = entity.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (Items == null) throw new NotFoundException("Items", "Items");

            var deleteItem = (entity.ItemsVendorLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
            {
                // U_LineNum is read through the IUDOChildBean interface, while the item code and
                // revision come from the lead-time interface.
                return (childBean as IScenarioItemsVendorLeadTimes).U_ItemCode == Items.U_ItemCode && (childBean as IScenarioItemsVendorLeadTimes).U_Revision == Items.U_Revision &&
                    ((childBean as IScenarioItemsVendorLeadTimes) as IUDOChildBean).U_LineNum == ItemsVendorLeadTimesLineNum
                    && (childBean as IAdvancedUDOChildBean).IsRowFilled();
            });
            if (deleteItem != null)
            {
                int position = (deleteItem as IAdvancedUDOChildBean).CurrentPosition;
                entity.ItemsVendorLeadTimes.DelRowAtPos(position);
            }
            else
                throw new NotFoundException("Items", "Items");
            Update(entity);
            return Ok();
        }
        #endregion

        #region ScenarioItemsInternalVendorLeadTimes
        /// <summary>
        /// This route segment is ItemsVendorInternalLeadTimes while the model type is
        /// ScenarioItemsInternalVendorLeadTimes. The data comes from the nested list on the
        /// serialized item found by ItemsLineNum.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorInternalLeadTimes")]
        public IQueryable<ScenarioItemsInternalVendorLeadTimes> GetScenarioItemsInternalVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum)
        {

            var entity = GetObjectInstance(Code);
            var items = (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (items == null) throw new NotFoundException("Items", "Items");
            return items.ItemsVendorInternalLeadTimes.AsQueryable();
        }

        /// <summary>
        /// The parent item is found by line number, then the internal lead time by its own line
        /// number in that item's nested list; each miss throws separately.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorInternalLeadTimes({ItemsVendorInternalLeadTimesLineNum})")]
        public SingleResult<ScenarioItemsInternalVendorLeadTimes> GetScenarioItemsInternalVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, [FromODataUri()] int ItemsVendorInternalLeadTimesLineNum)
        {
            var entity = GetObjectInstance(Code);
            var items = (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Items.FirstOrDefault(line => ItemsLineNum == line.U_LineNum);
            if (items == null) throw new NotFoundException("Items", "Items");

            var item = items.ItemsVendorInternalLeadTimes.FirstOrDefault(line => ItemsVendorInternalLeadTimesLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("ItemsVendorInternalLeadTimes", "ItemsVendorInternalLeadTimes");
            return SingleResult.Create(new List<ScenarioItemsInternalVendorLeadTimes> { item }.AsQueryable());
        }

        /// <summary>
        /// The new internal lead-time row gets the parent item's code and revision before FillNew
        /// runs. Those two values are the only link back to the item in the flat live collection.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorInternalLeadTimes")]
        public IHttpActionResult PostScenarioItemsInternalVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, ScenarioItemsInternalVendorLeadTimes model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioItemsInternalVendorLeadTimes)) as ProcessForceUdoChildBeanSerializer<ScenarioItemsInternalVendorLeadTimes, IScenarioItemsInternalVendorLeadTimes>;
            var items = entity.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (items == null)
            { throw new NotFoundException("Items", "Items"); }

            entity.ItemsVendorInternalLeadTimes.Add();
            entity.ItemsVendorInternalLeadTimes.SetCurrentLine(entity.ItemsVendorInternalLeadTimes.Count - 1);
            entity.ItemsVendorInternalLeadTimes.U_ItemCode = items.U_ItemCode;
            entity.ItemsVendorInternalLeadTimes.U_Revision = items.U_Revision;
            childSerializer.FillNew(entity.ItemsVendorInternalLeadTimes, model);
            Update(entity);
            return Ok(childSerializer.ToModel(entity.ItemsVendorInternalLeadTimes));

        }

        /// <summary>
        /// The live row must match the line number and the parent's item code and revision, so a
        /// line number that belongs to a different item is not found.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorInternalLeadTimes({ItemsVendorInternalLeadTimesLineNum})")]
        public IHttpActionResult PutScenarioItemsInternalVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, [FromODataUri()] int ItemsVendorInternalLeadTimesLineNum, ScenarioItemsInternalVendorLeadTimes model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioItemsInternalVendorLeadTimes)) as ProcessForceUdoChildBeanSerializer<ScenarioItemsInternalVendorLeadTimes, IScenarioItemsInternalVendorLeadTimes>;

            var Items = entity.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (Items == null) throw new NotFoundException("Items not found", "Items not found");

            var child = entity.ItemsVendorInternalLeadTimes.FirstOrDefault(item => ItemsVendorInternalLeadTimesLineNum == item.U_LineNum && Items.U_ItemCode == item.U_ItemCode && Items.U_Revision == item.U_Revision);
            if (child == null) throw new NotFoundException("ItemsVendorInternalLeadTimes not found", "ItemsVendorInternalLeadTimes not found");

            childSerializer.Update(child, model);
            Update(entity);

            return Ok(childSerializer.ToModel(child));
        }


        /// <summary>
        /// The stored row is turned into a model, the delta overwrites only the sent properties,
        /// and the merged values are written back before the scenario is saved.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorInternalLeadTimes({ItemsVendorInternalLeadTimesLineNum})")]
        public IHttpActionResult PatchScenarioItemsInternalVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, [FromODataUri()] int ItemsVendorInternalLeadTimesLineNum, DeepDelta<ScenarioItemsInternalVendorLeadTimes> model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioItemsInternalVendorLeadTimes)) as ProcessForceUdoChildBeanSerializer<ScenarioItemsInternalVendorLeadTimes, IScenarioItemsInternalVendorLeadTimes>;

            var Items = entity.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (Items == null) throw new NotFoundException("Items", "Items");


            var child = entity.ItemsVendorInternalLeadTimes.FirstOrDefault(item => ItemsVendorInternalLeadTimesLineNum == item.U_LineNum && Items.U_ItemCode == item.U_ItemCode && Items.U_Revision == item.U_Revision);
            if (child == null) throw new NotFoundException("ItemsVendorInternalLeadTimes", "ItemsVendorInternalLeadTimes");

            var rowModel = childSerializer.ToModel(child);
            model.Patch(rowModel);
            childSerializer.Update(child, rowModel);
            Update(entity);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// A row qualifies only when the item code, revision, line number and filled state all
        /// match. Its CurrentPosition is then deleted from the internal lead-time collection, and
        /// the scenario is saved.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Items({ItemsLineNum})/ItemsVendorInternalLeadTimes({ItemsVendorInternalLeadTimesLineNum})")]
        public IHttpActionResult DeleteScenarioItemsInternalVendorLeadTimes([FromODataUri()] string Code, [FromODataUri()] int ItemsLineNum, [FromODataUri()] int ItemsVendorInternalLeadTimesLineNum)
        {
            var entity = GetObjectInstance(Code);
            var Items = entity.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (Items == null) throw new NotFoundException("Items", "Items");

            var deleteItem = (entity.ItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
            {
                return (childBean as IScenarioItemsInternalVendorLeadTimes).U_ItemCode == Items.U_ItemCode && (childBean as IScenarioItemsInternalVendorLeadTimes).U_Revision == Items.U_Revision &&
                    ((childBean as IScenarioItemsInternalVendorLeadTimes) as IUDOChildBean).U_LineNum == ItemsVendorInternalLeadTimesLineNum
                    && (childBean as IAdvancedUDOChildBean).IsRowFilled();
            });
            if (deleteItem != null)
            {
                int position = (deleteItem as IAdvancedUDOChildBean).CurrentPosition;
                entity.ItemsVendorInternalLeadTimes.DelRowAtPos(position);
            }
            else
                throw new NotFoundException("Items", "Items");
            Update(entity);
            return Ok();
        }
        #endregion


        #region ScenarioForecast
        /// <summary>
        /// Forecast rows are served from the scenario's serialized model and exposed as a queryable
        /// for EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Forecasts")]
        public IQueryable<ScenarioForecast> GetScenarioForecast([FromODataUri()] string Code)
        {
            var entity = GetObjectInstance(Code);
            return (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Forecasts.AsQueryable();
        }

        /// <summary>
        /// The forecast row is chosen by its U_LineNum value; if none matches, NotFoundException
        /// named "Forecasts" is raised.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Forecasts({ForecastsLineNum})")]
        public SingleResult<ScenarioForecast> GetScenarioForecast([FromODataUri()] string Code, [FromODataUri()] int ForecastsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var item = (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).Forecasts.FirstOrDefault(line => ForecastsLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("Forecasts", "Forecasts");
            return SingleResult.Create(new List<ScenarioForecast> { item }.AsQueryable());
        }

        /// <summary>
        /// Add appends a forecast row, SetCurrentLine selects index Count - 1, FillNew writes the
        /// model there, and Update saves the scenario.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Forecasts")]
        public IHttpActionResult PostScenarioForecast([FromODataUri()] string Code, ScenarioForecast model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioForecast)) as ProcessForceUdoChildBeanSerializer<ScenarioForecast, IScenarioForecast>;
            entity.Forecasts.Add();
            entity.Forecasts.SetCurrentLine(entity.Forecasts.Count - 1);
            childSerializer.FillNew(entity.Forecasts, model);
            Update(entity);
            return Ok(childSerializer.ToModel(entity.Forecasts));

        }

        /// <summary>
        /// Put writes the full model onto the live forecast row matched by line number, then saves.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Forecasts({ForecastsLineNum})")]
        public IHttpActionResult PutScenarioForecast([FromODataUri()] string Code, [FromODataUri()] int ForecastsLineNum, ScenarioForecast model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioForecast)) as ProcessForceUdoChildBeanSerializer<ScenarioForecast, IScenarioForecast>;

            var child = entity.Forecasts.FirstOrDefault(item => ForecastsLineNum == item.U_LineNum);
            if (child == null) throw new NotFoundException("Forecasts not found", "Forecasts not found");

            childSerializer.Update(child, model);
            Update(entity);

            return Ok(childSerializer.ToModel(child));
        }


        /// <summary>
        /// Only the delta's sent properties change; all other forecast fields keep their stored
        /// values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Forecasts({ForecastsLineNum})")]
        public IHttpActionResult PatchScenarioForecast([FromODataUri()] string Code, [FromODataUri()] int ForecastsLineNum, DeepDelta<ScenarioForecast> model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioForecast)) as ProcessForceUdoChildBeanSerializer<ScenarioForecast, IScenarioForecast>;

            var child = entity.Forecasts.FirstOrDefault(item => ForecastsLineNum == item.U_LineNum);
            if (child == null) throw new NotFoundException("Forecasts", "Forecasts");

            var rowModel = childSerializer.ToModel(child);
            model.Patch(rowModel);
            childSerializer.Update(child, rowModel);
            Update(entity);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// The forecast row is found by line number and filled state among the master bean's
        /// Childs, then deleted at its CurrentPosition before saving.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Forecasts({ForecastsLineNum})")]
        public IHttpActionResult DeleteScenarioForecast([FromODataUri()] string Code, [FromODataUri()] int ForecastsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var deleteItem = (entity.Forecasts as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
            {
                return (childBean as IScenarioForecast).U_LineNum == ForecastsLineNum
                    && (childBean as IAdvancedUDOChildBean).IsRowFilled();
            });
            if (deleteItem != null)
            {
                int position = (deleteItem as IAdvancedUDOChildBean).CurrentPosition;
                entity.Forecasts.DelRowAtPos(position);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(entity);
            return Ok();
        }
        #endregion



        #region ScenarioExtractedDocuments
        /// <summary>
        /// Extracted-document rows follow the same read path: load the scenario, serialize it, and
        /// expose the ScenarioExtractedDocuments list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/ScenarioExtractedDocuments")]
        public IQueryable<ScenarioExtractedDocuments> GetScenarioExtractedDocuments([FromODataUri()] string Code)
        {
            var entity = GetObjectInstance(Code);
            return (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).ScenarioExtractedDocuments.AsQueryable();
        }

        /// <summary>
        /// Single extracted-document lookup by U_LineNum, with NotFoundException on a miss.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/ScenarioExtractedDocuments({ScenarioExtractedDocumentsLineNum})")]
        public SingleResult<ScenarioExtractedDocuments> GetScenarioExtractedDocuments([FromODataUri()] string Code, [FromODataUri()] int ScenarioExtractedDocumentsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var item = (Serializer as EntitySerializer<Scenario, IScenario>).ToModel(entity).ScenarioExtractedDocuments.FirstOrDefault(line => ScenarioExtractedDocumentsLineNum == line.U_LineNum);
            if (item == null) throw new NotFoundException("ScenarioExtractedDocuments", "ScenarioExtractedDocuments");
            return SingleResult.Create(new List<ScenarioExtractedDocuments> { item }.AsQueryable());
        }

        /// <summary>
        /// A new extracted-document row is appended, made current at index Count - 1, filled from
        /// the model, and saved with the scenario.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/ScenarioExtractedDocuments")]
        public IHttpActionResult PostScenarioExtractedDocuments([FromODataUri()] string Code, ScenarioExtractedDocuments model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioExtractedDocuments)) as ProcessForceUdoChildBeanSerializer<ScenarioExtractedDocuments, IScenarioExtractedDocuments>;
            entity.ScenarioExtractedDocuments.Add();
            entity.ScenarioExtractedDocuments.SetCurrentLine(entity.ScenarioExtractedDocuments.Count - 1);
            childSerializer.FillNew(entity.ScenarioExtractedDocuments, model);
            Update(entity);
            return Ok(childSerializer.ToModel(entity.ScenarioExtractedDocuments));

        }

        /// <summary>
        /// Put replaces the matched live row's fields from the full model, then persists the
        /// scenario.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/ScenarioExtractedDocuments({ScenarioExtractedDocumentsLineNum})")]
        public IHttpActionResult PutScenarioExtractedDocuments([FromODataUri()] string Code, [FromODataUri()] int ScenarioExtractedDocumentsLineNum, ScenarioExtractedDocuments model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioExtractedDocuments)) as ProcessForceUdoChildBeanSerializer<ScenarioExtractedDocuments, IScenarioExtractedDocuments>;

            var child = entity.ScenarioExtractedDocuments.FirstOrDefault(item => ScenarioExtractedDocumentsLineNum == item.U_LineNum);
            if (child == null) throw new NotFoundException("ScenarioExtractedDocuments not found", "ScenarioExtractedDocuments not found");

            childSerializer.Update(child, model);
            Update(entity);

            return Ok(childSerializer.ToModel(child));
        }


        /// <summary>
        /// Patch merges the sent properties into a model of the stored row and writes the result
        /// back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/ScenarioExtractedDocuments({ScenarioExtractedDocumentsLineNum})")]
        public IHttpActionResult PatchScenarioExtractedDocuments([FromODataUri()] string Code, [FromODataUri()] int ScenarioExtractedDocumentsLineNum, DeepDelta<ScenarioExtractedDocuments> model)
        {
            var entity = GetObjectInstance(Code);
            var childSerializer = this.GetService<ISerializerHandler>().Get(typeof(IScenarioExtractedDocuments)) as ProcessForceUdoChildBeanSerializer<ScenarioExtractedDocuments, IScenarioExtractedDocuments>;

            var child = entity.ScenarioExtractedDocuments.FirstOrDefault(item => ScenarioExtractedDocumentsLineNum == item.U_LineNum);
            if (child == null) throw new NotFoundException("ScenarioExtractedDocuments", "ScenarioExtractedDocuments");

            var rowModel = childSerializer.ToModel(child);
            model.Patch(rowModel);
            childSerializer.Update(child, rowModel);
            Update(entity);
            return Ok(childSerializer.ToModel(child));
        }

        /// <summary>
        /// Delete finds the filled row with this line number through the master bean's Childs and
        /// removes it at its CurrentPosition; the removal is saved by the Update after it.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/ScenarioExtractedDocuments({ScenarioExtractedDocumentsLineNum})")]
        public IHttpActionResult DeleteScenarioExtractedDocuments([FromODataUri()] string Code, [FromODataUri()] int ScenarioExtractedDocumentsLineNum)
        {
            var entity = GetObjectInstance(Code);
            var deleteItem = (entity.ScenarioExtractedDocuments as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
            {
                return (childBean as IScenarioExtractedDocuments).U_LineNum == ScenarioExtractedDocumentsLineNum
                    && (childBean as IAdvancedUDOChildBean).IsRowFilled();
            });
            if (deleteItem != null)
            {
                int position = (deleteItem as IAdvancedUDOChildBean).CurrentPosition;
                entity.ScenarioExtractedDocuments.DelRowAtPos(position);
            }
            else
                throw new NotFoundException("udo", "udo");
            Update(entity);
            return Ok();
        }
        #endregion


        /// <summary>
        /// Creates a scenario header only when no scenario with the same Code exists. A null model
        /// or an empty Code is rejected with a translated message before any lookup.
        /// </summary>
        [HttpPost]
        public override IHttpActionResult Post(Scenario model)
        {
            if (model == null || string.IsNullOrEmpty(model.Code)) throw new AppEngineException(Translation.GetTranslatedMessage("CT_PF_CannotAddNewScenarioWithoutName"));
            try
            {
                // A successful lookup means the Code is taken. The AppEngineException thrown on
                // the next line is caught by the catch below and rethrown there, because it is
                // neither a NotFoundException nor a UDOException.
                var item = GetEntityByKey(model.Code);
                throw new AppEngineException(Translation.GetTranslatedMessage("CT_PF_CannotAddScenarioWithTheSameName"));
            }
            catch (Exception e)
            {
                // Creation through base.Post happens only when the lookup fails with one of these
                // two not-found types; any other lookup failure propagates to the caller.
                if (e is NotFoundException || e is CylaLia.ProcessForce.API.Core.UDOException) return base.Post(model);
                else throw e;
            }
        }

        /// <summary>
        /// Returns the raw text of the file stored in U_DebugResult, as a single string.
        /// </summary>
        [HttpGet]
        public IHttpActionResult GetDebugResultFile([FromODataUri()] string key)
        {
            var scenario = GetScenario(Session.Token, key);
            var result = string.Empty;

            var path = scenario.U_DebugResult;

            // IsInMrpFolder runs first, so a path outside the MRP folder is rejected even if that
            // file exists. An empty path also fails this test and reaches the exception below, as
            // does a path whose file is missing.
            if (IsInMrpFolder(path) && System.IO.File.Exists(path))
            {
                using (var sr = new System.IO.StreamReader(path))
                {
                    result = sr.ReadToEnd();
                }
            }
            else
            {
                throw new Exception("Debug data don't exists " + path + ". You must run scenario in debug mode");
            }
            return Ok(result);
        }

        /// <summary>
        /// Reads the whole file into memory and deserializes it with the same converter settings
        /// SerializeMrpResult writes with, so enum names and ISO dates round-trip.
        /// </summary>
        private TReturn ReadResult<TReturn>(string filename)
        {
            string result = string.Empty;
            using (var sr = new StreamReader(filename))
            {
                result = sr.ReadToEnd();
            }

            var jsonList = DeserializeMrpResult<TReturn>(result);
            return jsonList;
        }

        /// <summary>
        /// Prefers the view-shaped file "&lt;U_Result&gt;.Results.json". If it is absent, it falls
        /// back to treating U_Result itself as a full MRPResults file and builds the view from it
        /// and the scenario.
        /// </summary>
        [HttpGet]
        public IHttpActionResult GetResults([FromODataUri()] string key)
        {
            var scenario = GetScenario(Session.Token, key);

            // An empty U_Result means the scenario has no results to read, so no file lookup is
            // attempted.
            if (string.IsNullOrEmpty(scenario.U_Result))
            {
                throw new AppEngineException("Scenario doesn't have results");
            }
            // For example, U_Result "...\MRP\ab12" gives "...\MRP\ab12.Results.json".
            var filename = scenario.U_Result + "." + RESULTS_SUFFIX + ".json";
            if (IsInMrpFolder(filename) && System.IO.File.Exists(filename))
            {
                var results = ReadResult<ViewResults>(filename);
                return Ok(results);
            }
            else if (IsInMrpFolder(scenario.U_Result) && System.IO.File.Exists(scenario.U_Result))
            {
                var results = ReadResult<MRPResults>(scenario.U_Result);
                return Ok(new ViewResults(results, scenario));
            }
            else
            {
                throw new Exception("Results not exists " + filename);
            }
        }

        /// <summary>
        /// Has no verb attribute; Web API's naming convention treats an action whose name starts
        /// with Get as an HTTP GET. It reads "&lt;U_Result&gt;.Recommendations.json", or else takes
        /// the Recomendations list from a full MRPResults file at U_Result.
        /// </summary>
        public IHttpActionResult GetRecommendations([FromODataUri()] string key)
        {
            var scenario = GetScenario(Session.Token, key);

            if (string.IsNullOrEmpty(scenario.U_Result))
            {
                throw new AppEngineException("Scenario doesn't have results");
            }
            List<Recomendations> results = null;
            string json = string.Empty;
            var filename = scenario.U_Result + "." + RECOMMENDATIONS_SUFFIX + ".json";
            if (IsInMrpFolder(filename) && System.IO.File.Exists(filename))
            {
                using (var sr = new StreamReader(filename))
                {
                    json = sr.ReadToEnd();
                }
                // This branch uses Json.NET's default settings rather than the converter settings
                // ReadResult applies.
                results = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Recomendations>>(json);
            }
            else if (IsInMrpFolder(scenario.U_Result) && System.IO.File.Exists(scenario.U_Result))
            {
                // Reads the whole MRPResults document and keeps only its Recomendations list.
                results = ReadResult<MRPResults>(scenario.U_Result).Recomendations;
            }
            else
            {
                throw new Exception("Recomendations not exists " + filename);
            }
            return Ok(results);
        }

        /// <summary>
        /// Same two-step lookup as GetRecommendations, but with the ConsumedForecasts suffix and
        /// list. It also has no verb attribute and relies on the Get prefix.
        /// </summary>
        public IHttpActionResult GetConsumedForecasts([FromODataUri()] string key)
        {
            var scenario = GetScenario(Session.Token, key);

            if (string.IsNullOrEmpty(scenario.U_Result))
            {
                throw new AppEngineException("Scenario doesn't have results");
            }

            List<ForecastDoc> results = null;
            string json = string.Empty;
            var filename = scenario.U_Result + "." + FORECASTS_SUFFIX + ".json";
            if (IsInMrpFolder(filename) && System.IO.File.Exists(filename))
            {
                using (var sr = new StreamReader(filename))
                {
                    json = sr.ReadToEnd();
                }
                // The suffix file holds a bare list of ForecastDoc, written by RunScenario from
                // results.ConsumedForecasts.
                results = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ForecastDoc>>(json);
            }
            else if (IsInMrpFolder(scenario.U_Result) && System.IO.File.Exists(scenario.U_Result))
            {
                // The fallback extracts ConsumedForecasts from a full MRPResults file at U_Result.
                results = ReadResult<MRPResults>(scenario.U_Result).ConsumedForecasts;
            }
            else
            {
                throw new Exception("Consumed Forecasts not exists " + filename);
            }

            return Ok(results);
        }

        /// <summary>
        /// Activates the recommendations of the scenario's last run and records that they are
        /// saved. Any failure rolls back an open transaction, marks the scenario Failure, and is
        /// reported as an AppEngineException.
        /// </summary>
        [HttpPost]
        public IHttpActionResult SaveRecomendation([FromODataUri()] string key, ODataActionParameters parameters)
        {
            var scenario = GetScenario(Session.Token, key);
            try
            {
                // The intermediate status is saved before ActivateRecommendations runs, so if the
                // call stops midway the record stays in Activatingrecommendations.
                scenario.U_Status = Enumerators.MRPStatus.Activatingrecommendations;
                scenario.Update();

                ResultBuilder.ActivateRecommendations(Session.Token, key);
                scenario.U_Status = Enumerators.MRPStatus.Recomendationssaved;
                // Copies the last run id and that run's execution date and time into the
                // saved-recommendation columns, tying the saved set to the run that produced it.
                scenario.U_LastSvRcmRunId = scenario.U_LastRunId;
                scenario.U_RcmSaved = Enumerators.YesNoType.Yes;
                scenario.U_RcmCalDate = scenario.U_LastExecutedDate;
                scenario.U_RcmCalTime = scenario.U_LastExecutedTime;
                scenario.Update();
            }
            catch (Exception e)
            {
                // Any transaction still open for this session is rolled back first, so the Failure
                // status written below is not undone by that rollback.
                if (ConnectionHolder.InTransaction(Session.Token))
                {
                    ConnectionHolder.EndTransaction(Session.Token, BoWfTransOpt.wf_RollBack);
                }
                var msg = "Can't Save Recommendations. " + e.Message;

                // If this Update throws, that exception propagates instead of the
                // AppEngineException below.
                scenario.U_Status = Enumerators.MRPStatus.Failure;
                scenario.U_LastErrorMsg = msg;
                scenario.Update();

                throw new AppEngineException(msg);
            }

            return StatusCode(System.Net.HttpStatusCode.OK);
        }


        /// <summary>
        /// Starts an MRP run and returns Ok immediately, because the work runs on a task that is
        /// never awaited. The caller learns the outcome from the scenario's status columns and the
        /// progress service. The optional "debug" parameter turns on query collection and the
        /// writing of a debug package.
        /// </summary>
        [HttpPost]
        public IHttpActionResult RunScenario([FromODataUri()] string key, ODataActionParameters parameters)
        {
            // runId marks the recommendations saved by this run. It is separate from tempGuid,
            // which only names the files.
            string runId = Guid.NewGuid().ToString();
            bool debugMode = false;
            // A missing parameter or missing "debug" key leaves debug mode off. A value that is
            // present but not a bool makes this cast throw, before anything is written.
            if (parameters != null && parameters.TryGetValue("debug", out object debugParam))
                debugMode = (bool)debugParam;

            // The progress service is taken from the manager before the task starts, so the
            // request thread and the background run share one instance.
            var mRPManager = new MRPManager();
            mRPManager.InjectType<IProgressService, ProgressService>(true);
            var progressService = mRPManager.GetProgressService();

            List<Recomendations> recomendations = new List<Recomendations>();
            string exception = string.Empty;
            Guid tempguid = Guid.NewGuid();
            // Removing the dashes gives 32 hex characters. That string is the base for the package
            // file "<guid>_Package.json" and for the result files "<guid>.<suffix>.json", so all
            // the files of one run sit side by side.
            string tempGuid = tempguid.ToString().Replace("-", "");
            var scenario = GetScenario(Session.Token, key);

            string debugPath = GetDebugPath(tempGuid);

            // In debug mode the manager saves its configuration and query collection starts for
            // this session token. SaveDebugPackage later reads those queries through GetQueries.
            if (debugMode)
            {
                scenario.U_DebugResult = debugPath;
                mRPManager.SaveConfiguration(true);
                UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Collecting, Session.Token);
            }

            // Marks the scenario as running through direct SQL and stores debugPath in
            // U_DebugResult. This happens whether or not debug mode is on, and any failure here is
            // swallowed so the run still starts.
            try
            {
                var query = new QueryManager();
                query.CommandText = @"UPDATE ""@CT_PF_OSCE"" SET ""U_Status"" = 'R', ""U_DebugResult"" = @path WHERE ""Code"" = @ScenarioCode";
                query.AddParameter("ScenarioCode", scenario.Code);
                query.AddParameter("path", debugPath);
                using (query.Execute(Session.Token))
                {
                }
            }
            catch { }
            // The token and serializer handler are read once on the request thread, and the
            // background task uses these copies.
            var sessionToken = Session.Token;
            var serializerHandler = this.GetService<ISerializerHandler>();
            var task = Task.Run(() =>
            {
              
                try
                {
                    // RunMRP and GetResult run in sequence on the same manager; GetResult builds
                    // its output from the state RunMRP left in the manager.
                    mRPManager.RunMRP(scenario);
                    var results = new ResultBuilder(mRPManager).GetResult(sessionToken);
                    // Kept in the outer variable so the finally block can put the recommendations
                    // into the debug package; if the run fails first, the list stays empty.
                    recomendations = results.Recomendations;


                    // Three JSON payloads are produced: the view-shaped results, the consumed
                    // forecasts and the recommendations. Each is later read back by the Get action
                    // for its suffix.
                    var jsonString = SerializeMrpResult(new ViewResults(results, scenario));
                    var forecastsJson = SerializeMrpResult(results.ConsumedForecasts);
                    var recommendationJson = SerializeMrpResult(results.Recomendations);
                    // Only the first call's out value is kept. It is the base path without
                    // extension, which is stored in U_Result, and all three files share that base.
                    SaveResultsToFiles(tempGuid, RESULTS_SUFFIX, jsonString, mRPManager, out string resultFile);
                    SaveResultsToFiles(tempGuid, FORECASTS_SUFFIX, forecastsJson, mRPManager, out string _);
                    SaveResultsToFiles(tempGuid, RECOMMENDATIONS_SUFFIX, recommendationJson, mRPManager, out string _);

                    // Progress goes to 90 once the files are written, and to MaxValue only after
                    // the scenario update succeeds.
                    progressService.SetProgress(90);
                    try
                    {
                        ResultBuilder.SaveRecomendations(sessionToken, results, runId);

                        scenario.U_LastRunId = runId;
                        scenario.U_Status = Enumerators.MRPStatus.Recomendationssaved;
                        // Both the date and the time columns get the same DateTime.Now value.
                        scenario.U_LastExecutedDate = scenario.U_LastExecutedTime = DateTime.Now;
                        scenario.U_Result = resultFile;
                        // The status says Recomendationssaved while U_RcmSaved is No;
                        // SaveRecomendation later switches the flag to Yes when the
                        // recommendations are activated.
                        scenario.U_RcmSaved = Enumerators.YesNoType.No;
                        scenario.Update();
                        progressService.SetProgress(progressService.MaxValue);
                        // This return value becomes the task's result, which nothing reads; the
                        // HTTP caller already got the Ok at the end of RunScenario.
                        return StatusCode(System.Net.HttpStatusCode.OK);
                    }
                    catch (Exception ee)
                    {
                        // Wrapping adds the "Exception while savign results" prefix, and the outer
                        // catch then stores that prefixed message in U_LastErrorMsg.
                        throw new AppEngineException("Exception while savign results " + ee.Message, ee);
                    }
                }
                catch (Exception ee)
                {
                    // The full exception text is kept for the debug package written in finally.
                    exception = ee.ToString();
                    try
                    {
                        // The failure status is written through three fallbacks: first an Update
                        // of the in-memory scenario, then a reload by key followed by a fresh
                        // Update, and finally direct SQL setting status 'F' with the message.
                        scenario.U_LastErrorMsg = ee.Message;
                        scenario.U_Status = Enumerators.MRPStatus.Failure;
                        scenario.Update();
                    }
                    catch
                    {
                        try
                        {
                            // Reloading by key replaces the in-memory values with the stored row
                            // before the failure fields are set again.
                            scenario.GetByKey(scenario.Code);

                            scenario.U_LastErrorMsg = ee.Message;
                            scenario.U_Status = Enumerators.MRPStatus.Failure;
                            scenario.Update();
                        }
                        catch { 
                            // Handle the scenario where updating scenario record also failed in database.
                            // The error will be displayed using program's progress bar.

                            try
                            {
                                var query = new QueryManager();

                                query.CommandText = @"UPDATE ""@CT_PF_OSCE"" SET ""U_Status"" = 'F', ""U_LastErrorMsg"" = @Message WHERE ""Code"" = @ScenarioCode";
                                query.AddParameter("ScenarioCode", scenario.Code);
                                query.AddParameter("Message", ee.Message);
                                using (query.Execute(sessionToken))
                                {
                                }
                            } catch { }
                        }
                    }

                    // The progress service reports the failure message. The rethrow that follows
                    // ends the task faulted, but nothing awaits it, so the caller sees the outcome
                    // only through progress and status.
                    progressService.SetFailure(ee.Message);
                    throw new Exception(ee.Message, ee);
                }
                finally
                {
                    // Runs after both success and failure. In debug mode it writes the package,
                    // then turns off query collection and clears the collected queries for the
                    // token.
                    if (debugMode) {
                        SaveDebugPackage(sessionToken, mRPManager, serializerHandler, recomendations, exception, debugPath);
                        UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Disabled, sessionToken);
                        UnitTestingConstaints.Clear(sessionToken);
                     }
                    // The manager's container is cleared on every path once the run and any debug
                    // package are finished.
                    mRPManager.ClearContainer();
                }
            });
            return Ok();
        }

        /// <summary>
        /// Returns true only when the path, after full resolution, lies inside the MRP folder under
        /// the roaming application-data folder. A null or empty path returns false.
        /// </summary>
        private static bool IsInMrpFolder(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            // The trailing separator makes the prefix test match only whole folder names. For
            // example, "...\MRP2\x.json" does not start with "...\MRP\" and is rejected.
            var mrpFolder = Path.GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NordeRio", "PF", "MRP"))
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath;
            try
            {
                // GetFullPath resolves relative segments, so "...\MRP\..\other\x.json" becomes
                // "...\other\x.json" and fails the prefix test. A path that GetFullPath rejects
                // makes this method return false.
                fullPath = Path.GetFullPath(path);
            }
            catch
            {
                return false;
            }
            // The comparison ignores case.
            return fullPath.StartsWith(mrpFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns "&lt;AppData&gt;\NordeRio\PF\MRP\&lt;tempGuid&gt;_Package.json". This file sits
        /// inside the folder that IsInMrpFolder accepts, so GetDebugResultFile can serve it later.
        /// </summary>
        private string GetDebugPath(string tempGuid)
        {
            var fileNameNew = tempGuid + "_Package";
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NordeRio", "PF", "MRP", fileNameNew + ".json");
        }

        /// <summary>
        /// Writes the manager's package, together with the recommendations, the exception text and
        /// the queries collected for the token, to packageFilePath as JSON, overwriting any
        /// existing file.
        /// </summary>
        private void SaveDebugPackage(string token, MRPManager mRPManager, ISerializerHandler handler,
            List<Recomendations> recomendations, string exception,
            string packageFilePath)
        {
            // GetPackage is called in finally after RunMRP, so the package reflects whatever state
            // the manager reached, including a partial run.
            var package = mRPManager.GetPackage();
            package.Recomendations = recomendations;
            package.ExceptionString = exception;
            package.QueriesData = UnitTestingConstaints.GetQueries(token);
            // The package is serialized by a helper that takes the serializer handler, not by
            // SerializeMrpResult.
            var json = CylaLia.ProcessForce.AppEngine.Plugin.Utils.MRPHelper.SerializeMRPPackage(package, handler);
            using (StreamWriter sw = new StreamWriter(packageFilePath, false))
            {
                sw.Write(json);
            }
        }

        private static void SaveResultsToFiles(string tempGuid, string filenameSuffix, string json, MRPManager mRPManager, out string filename)
        {
            // Example: with temp id "ab12" the base is "<AppData>\NordeRio\PF\MRP\ab12", so the
            // results file becomes "...\ab12.Results.json". GetResults rebuilds exactly this name
            // from U_Result plus RESULTS_SUFFIX.
            filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NordeRio", "PF", "MRP", tempGuid);
            // filename is already an absolute path, and Path.Combine returns a rooted second
            // argument unchanged, so this .txt file lands next to the .json file, for example
            // "...\ab12.Results.txt".
            string filenamePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NordeRio", "PF", "MRP", filename + "." + filenameSuffix + ".txt");
            // The folder is created before either write, so the first run on a machine does not
            // fail on a missing directory.
            if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NordeRio", "PF", "MRP")))
            {
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NordeRio", "PF", "MRP"));
            }

            // append false means a rerun with the same base and suffix overwrites the file.
            using (StreamWriter sw = new StreamWriter(filename + "." + filenameSuffix +".json", false))
            {
                sw.Write(json);
            }
            // The companion .txt holds the manager's PrintPath(false) output rather than the JSON.
            using (StreamWriter sw = new StreamWriter(filenamePath, false))
            {
                sw.Write(mRPManager.PrintPath(false));
            }
        }

        /// <summary>
        /// Writes enums as their names and dates in ISO 8601 format. DeserializeMrpResult uses the
        /// same converters, so files written here read back cleanly.
        /// </summary>
        private static string SerializeMrpResult(object result)
        {
            var converters = new List<JsonConverter>();
            var stringEnumConverter = new StringEnumConverter();
            stringEnumConverter.AllowIntegerValues = false;
            converters.Add(stringEnumConverter);
            converters.Add(new IsoDateTimeConverter());
            return JsonConvert.SerializeObject(result, new JsonSerializerSettings() { Converters = converters });
        }

        /// <summary>
        /// With AllowIntegerValues false, a number in an enum field fails to deserialize.
        /// NullValueHandling.Ignore leaves a property at its default when the JSON value is null.
        /// </summary>
        private static TReturn DeserializeMrpResult<TReturn>(string json)
        {
            var converters = new List<JsonConverter>();
            var stringEnumConverter = new StringEnumConverter();
            stringEnumConverter.AllowIntegerValues = false;
            converters.Add(stringEnumConverter);
            converters.Add(new IsoDateTimeConverter());
            return JsonConvert.DeserializeObject<TReturn>(json, new JsonSerializerSettings() { Converters = converters, NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Any failure from GetEntityByKey, not just a missing record, is replaced by an
        /// AppEngineException that names the code.
        /// </summary>
        protected IScenario GetScenario(string Token, string Code)
        {
            try
            {
                return GetEntityByKey(Code);
            }
            catch
            {
                throw new AppEngineException("Scenario with code: " + Code + " don't exists");
            }
        }
    }
}
