/*
 * Exposes the child collections of a test protocol record as OData sub-resources under one route
 * prefix. Each collection gets list, single-row, create, replace, partial-update and delete
 * actions. Every action first loads the parent object by its string Code through
 * base.GetObjectInstance and works on one child collection of that parent; write actions then hand
 * the whole parent to base.Update, so a row change travels with its parent rather than alone.
 * Reads convert the whole parent with the controller's Serializer, while writes fetch a per-row
 * serializer from the ISerializerHandler service. Rows are addressed by their U_LineNum field, not
 * by their position in the collection.
 */
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;
using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// The prefix is joined with each action's template, so a request such as
    /// TestProtocol('TP1')/Items(3) binds Code to TP1 (FromODataUri strips the OData quotes from
    /// the string key) and ItemsLineNum to 3. The string type argument matches the string Code that
    /// every action takes.
    /// </summary>
    [ODataRoutePrefix("TestProtocol")]
    public class TestProtocolController : ProcessForceODataController<TestProtocol, ITestProtocol, string>
    {

        /// <summary>
        /// Table and key names handed to the base controller. KeyName is the same name as the Code
        /// route parameter that every action uses to load the parent.
        /// </summary>
        protected override string TableName { get => "@CT_PF_OTCL"; }
        protected override string KeyName { get => "Code"; }
        /// <summary>
        /// Object type text for the base controller; it matches the route prefix word for word.
        /// </summary>
        protected override string ObjectType { get => "TestProtocol"; }

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.eSingle;

        #region Properties

        /// <summary>
        /// Lists every Properties row of one protocol. The parent is converted to its full model
        /// and the child list that is already built is exposed as IQueryable, so EnableQuery
        /// applies $filter, $orderby, $top and similar options in memory to that list.
        /// MaxExpansionDepth caps nested $expand at 10 levels.
        /// </summary>
        [ODataRoute("({Code})/Properties")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<TestProtocolProperties> GetTestProtocolProperties([FromODataUri]string Code)
        {
            ITestProtocol obj = base.GetObjectInstance(Code);
            return Serializer.ToModel(obj).Properties.AsQueryable();
        }

        /// <summary>
        /// Returns one Properties row picked by U_LineNum. The whole parent is still converted
        /// first, so this costs as much as listing every row.
        /// </summary>
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<TestProtocolProperties> GetTestProtocolProperties([FromODataUri]string Code, [FromODataUri]int PropertiesLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            // FirstOrDefault gives null when no row carries the number, e.g. rows numbered 1, 2
            // and 4 with a request for 3. If two rows shared a number, only the first in list
            // order would come back.
            TestProtocolProperties model = Serializer.ToModel(udoKey).Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (model == null)
            {
                // Thrown before anything is written, so a miss leaves the parent untouched.
                throw new NotFoundException("Properties", "Properties");
            }
            // Wrapping the single hit in a one-element queryable lets SingleResult and EnableQuery
            // still apply $select and $expand to it.
            return SingleResult.Create(new List<TestProtocolProperties> { model }.AsQueryable());
        }

        /// <summary>
        /// Appends a new Properties row built from the request body, hands the parent to
        /// base.Update, and answers with the model read back from the new row.
        /// </summary>
        [ODataRoute("({Code})/Properties")]
        [System.Web.Http.HttpPost]
        public IHttpActionResult PostTestProtocolProperties([FromODataUri]string Code, TestProtocolProperties model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            // The handler is asked for the serializer registered for the row interface. The
            // as-cast yields null unless that serializer is exactly this generic type, and the
            // calls below then throw, so the registration must use
            // ProcessForceUdoChildBeanSerializer.
            ProcessForceUdoChildBeanSerializer<TestProtocolProperties, ITestProtocolProperties> TestProtocolPropertiesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolProperties)) as ProcessForceUdoChildBeanSerializer<TestProtocolProperties, ITestProtocolProperties>;
            // Add makes a blank row and SetCurrentLine moves the collection cursor onto it: with 3
            // existing rows Count becomes 4 and the cursor goes to position 3, the new last row.
            // FillNew receives the collection, not a row, which is why the cursor is placed before
            // it runs.
            udoKey.Properties.Add();
            udoKey.Properties.SetCurrentLine(udoKey.Properties.Count - 1);
            TestProtocolPropertiesSerializer.FillNew(udoKey.Properties, model);
            // No Properties row is created for the stored record until the parent passes through
            // base.Update; if that call throws, no response body is built.
            base.Update(udoKey);
            // The collection is passed again with its cursor still on the new row, so the reply
            // reflects that row after the update.
            return Ok(TestProtocolPropertiesSerializer.ToModel(udoKey.Properties));
        }

        /// <summary>
        /// Replaces one Properties row with the request body. The row is looked up among the live
        /// child rows of the parent, not in a converted model, because the serializer must write
        /// into the row object itself.
        /// </summary>
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        [System.Web.Http.HttpPut]
        public IHttpActionResult PutTestProtocolProperties([FromODataUri]string Code, [FromODataUri]int PropertiesLineNum, TestProtocolProperties model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolProperties, ITestProtocolProperties> TestProtocolPropertiesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolProperties)) as ProcessForceUdoChildBeanSerializer<TestProtocolProperties, ITestProtocolProperties>;
            // The same U_LineNum match as the single-row read, but run over the child interface
            // objects, so objToUpdate is the very row that is later saved with the parent.
            ITestProtocolProperties objToUpdate = udoKey.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                // The message text here differs from the read and patch actions, which pass just
                // the collection name.
                throw new NotFoundException("Properties not found", "Properties not found");
            }
            // Every value of the body model is handed to the serializer for this row; fields left
            // out of a PUT body reach Update in whatever state the deserialized model has them.
            TestProtocolPropertiesSerializer.Update(objToUpdate, model);
            base.Update(udoKey);
            return Ok(TestProtocolPropertiesSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Partial update of one Properties row: only fields present in the DeepDelta change.
        /// </summary>
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        [System.Web.Http.HttpPatch]
        public IHttpActionResult PatchTestProtocolProperties([FromODataUri]string Code, [FromODataUri]int PropertiesLineNum, DeepDelta<TestProtocolProperties> model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolProperties, ITestProtocolProperties> TestProtocolPropertiesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolProperties)) as ProcessForceUdoChildBeanSerializer<TestProtocolProperties, ITestProtocolProperties>;
            ITestProtocolProperties objToUpdate = udoKey.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("Properties", "Properties");
            }
            // Starting from a model of the row's current values means Update below receives every
            // field filled; fields the client did not send keep their stored values. Reversing the
            // order, or passing the delta's own model, would lose that.
            TestProtocolProperties model1 = TestProtocolPropertiesSerializer.ToModel(objToUpdate);
            // Copies only the fields the client sent onto the current-value model, e.g. a body
            // with just one field changes that field and leaves all others as read on the line
            // above.
            model.Patch(model1);
            TestProtocolPropertiesSerializer.Update(objToUpdate, model1);
            base.Update(udoKey);
            return Ok(TestProtocolPropertiesSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Deletes one Properties row and returns an empty Ok.
        /// </summary>
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        [System.Web.Http.HttpDelete]
        public IHttpActionResult DeleteTestProtocolProperties([FromODataUri]string Code, [FromODataUri]int PropertiesLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            // The search runs over the child beans of the master bean reached from the collection,
            // matching both the line number and IsRowFilled, so a blank row that happens to carry
            // the same U_LineNum is never picked.
            IUDOChildBean objToDelete = (udoKey.Properties as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as ITestProtocolProperties).U_LineNum == PropertiesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objToDelete != null)
            {
                int posInUDOChildCollection = (objToDelete as IAdvancedUDOChildBean).CurrentPosition;
                udoKey.Properties.DelRowAtPos(posInUDOChildCollection);
            }
            else
            {
                // A missing or unfilled row throws here, before base.Update, so nothing is handed
                // on for saving.
                throw new NotFoundException("udo", "udo");
            }
            // The row was removed only from the loaded parent above; handing the parent to
            // base.Update is the step that carries the removal further.
            base.Update(udoKey);
            return Ok();
        }
        #endregion

        #region Resources

        /// <summary>
        /// Lists every Resources row of one protocol. Query options from EnableQuery run in memory
        /// over the list produced by converting the whole parent.
        /// </summary>
        [ODataRoute("({Code})/Resources")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<TestProtocolResources> GetTestProtocolResources([FromODataUri]string Code)
        {
            ITestProtocol obj = base.GetObjectInstance(Code);
            return Serializer.ToModel(obj).Resources.AsQueryable();
        }

        /// <summary>
        /// Returns one Resources row by U_LineNum, after converting the whole parent; SingleResult
        /// lets $select and $expand still act on the single hit.
        /// </summary>
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<TestProtocolResources> GetTestProtocolResources([FromODataUri]string Code, [FromODataUri]int ResourcesLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            // Null when no Resources row has the number, which leads to the NotFoundException
            // below.
            TestProtocolResources model = Serializer.ToModel(udoKey).Resources.FirstOrDefault(item => ResourcesLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("Resources", "Resources");
            }
            return SingleResult.Create(new List<TestProtocolResources> { model }.AsQueryable());
        }

        /// <summary>
        /// Appends a Resources row from the body, hands the parent to base.Update and answers with
        /// the model of the new row.
        /// </summary>
        [ODataRoute("({Code})/Resources")]
        [System.Web.Http.HttpPost]
        public IHttpActionResult PostTestProtocolResources([FromODataUri]string Code, TestProtocolResources model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolResources, ITestProtocolResources> TestProtocolResourcesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolResources)) as ProcessForceUdoChildBeanSerializer<TestProtocolResources, ITestProtocolResources>;
            // For an empty collection, Add makes Count 1 and SetCurrentLine(0) points at the only
            // row; in general Count - 1 is always the row just added, which FillNew then fills.
            udoKey.Resources.Add();
            udoKey.Resources.SetCurrentLine(udoKey.Resources.Count - 1);
            TestProtocolResourcesSerializer.FillNew(udoKey.Resources, model);
            base.Update(udoKey);
            // The collection's cursor still sits on the new row, so the response is that row's
            // model.
            return Ok(TestProtocolResourcesSerializer.ToModel(udoKey.Resources));
        }

        /// <summary>
        /// Replaces one Resources row, found among the live child rows so the serializer can write
        /// into the row object that is later saved with the parent.
        /// </summary>
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        [System.Web.Http.HttpPut]
        public IHttpActionResult PutTestProtocolResources([FromODataUri]string Code, [FromODataUri]int ResourcesLineNum, TestProtocolResources model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolResources, ITestProtocolResources> TestProtocolResourcesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolResources)) as ProcessForceUdoChildBeanSerializer<TestProtocolResources, ITestProtocolResources>;
            ITestProtocolResources objToUpdate = udoKey.Resources.FirstOrDefault(item => ResourcesLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                // A miss throws before base.Update, so the parent is not touched.
                throw new NotFoundException("Resources not found", "Resources not found");
            }
            TestProtocolResourcesSerializer.Update(objToUpdate, model);
            base.Update(udoKey);
            return Ok(TestProtocolResourcesSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Partial update of one Resources row via DeepDelta.
        /// </summary>
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        [System.Web.Http.HttpPatch]
        public IHttpActionResult PatchTestProtocolResources([FromODataUri]string Code, [FromODataUri]int ResourcesLineNum, DeepDelta<TestProtocolResources> model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolResources, ITestProtocolResources> TestProtocolResourcesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolResources)) as ProcessForceUdoChildBeanSerializer<TestProtocolResources, ITestProtocolResources>;
            ITestProtocolResources objToUpdate = udoKey.Resources.FirstOrDefault(item => ResourcesLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("Resources", "Resources");
            }
            // Current row values become a full model first; Patch overlays only the sent fields
            // and Update writes the merged result, so unsent fields keep their stored values.
            TestProtocolResources model1 = TestProtocolResourcesSerializer.ToModel(objToUpdate);
            model.Patch(model1);
            TestProtocolResourcesSerializer.Update(objToUpdate, model1);
            base.Update(udoKey);
            return Ok(TestProtocolResourcesSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Deletes one Resources row matched by line number among filled child rows of the master
        /// bean.
        /// </summary>
        [ODataRoute("({Code})/Resources({ResourcesLineNum})")]
        [System.Web.Http.HttpDelete]
        public IHttpActionResult DeleteTestProtocolResources([FromODataUri]string Code, [FromODataUri]int ResourcesLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            IUDOChildBean objToDelete = (udoKey.Resources as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as ITestProtocolResources).U_LineNum == ResourcesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objToDelete != null)
            {
                // The row's position, not its line number, is what DelRowAtPos needs; the two
                // differ once rows have been numbered out of step with their order.
                int posInUDOChildCollection = (objToDelete as IAdvancedUDOChildBean).CurrentPosition;
                udoKey.Resources.DelRowAtPos(posInUDOChildCollection);
            }
            else
            {
                // Thrown before base.Update, so an unknown line number changes nothing.
                throw new NotFoundException("udo", "udo");
            }
            base.Update(udoKey);
            return Ok();
        }
        #endregion

        #region Items

        /// <summary>
        /// Lists every Items row of one protocol; $filter and similar options act in memory on the
        /// converted child list, with $expand nesting capped at 10.
        /// </summary>
        [ODataRoute("({Code})/Items")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<TestProtocolItems> GetTestProtocolItems([FromODataUri]string Code)
        {
            ITestProtocol obj = base.GetObjectInstance(Code);
            return Serializer.ToModel(obj).Items.AsQueryable();
        }

        /// <summary>
        /// Single Items row by U_LineNum, taken from the fully converted parent model.
        /// </summary>
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<TestProtocolItems> GetTestProtocolItems([FromODataUri]string Code, [FromODataUri]int ItemsLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            TestProtocolItems model = Serializer.ToModel(udoKey).Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("Items", "Items");
            }
            // One-element queryable so SingleResult can carry query options on a single row.
            return SingleResult.Create(new List<TestProtocolItems> { model }.AsQueryable());
        }

        /// <summary>
        /// Creates an Items row: new blank row, cursor moved to it, filled from the body, then the
        /// parent goes to base.Update.
        /// </summary>
        [ODataRoute("({Code})/Items")]
        [System.Web.Http.HttpPost]
        public IHttpActionResult PostTestProtocolItems([FromODataUri]string Code, TestProtocolItems model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolItems, ITestProtocolItems> TestProtocolItemsSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolItems)) as ProcessForceUdoChildBeanSerializer<TestProtocolItems, ITestProtocolItems>;
            // Add must come before SetCurrentLine, because Count - 1 only names the new row once
            // it exists; moving the cursor first would leave it on the previous last row.
            udoKey.Items.Add();
            udoKey.Items.SetCurrentLine(udoKey.Items.Count - 1);
            TestProtocolItemsSerializer.FillNew(udoKey.Items, model);
            base.Update(udoKey);
            return Ok(TestProtocolItemsSerializer.ToModel(udoKey.Items));
        }

        /// <summary>
        /// Full replacement of one Items row with the request body, matched by U_LineNum among the
        /// live rows.
        /// </summary>
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        [System.Web.Http.HttpPut]
        public IHttpActionResult PutTestProtocolItems([FromODataUri]string Code, [FromODataUri]int ItemsLineNum, TestProtocolItems model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolItems, ITestProtocolItems> TestProtocolItemsSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolItems)) as ProcessForceUdoChildBeanSerializer<TestProtocolItems, ITestProtocolItems>;
            ITestProtocolItems objToUpdate = udoKey.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("Items not found", "Items not found");
            }
            // The matched row object is written in place; base.Update then carries the change with
            // the parent.
            TestProtocolItemsSerializer.Update(objToUpdate, model);
            base.Update(udoKey);
            return Ok(TestProtocolItemsSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Partial update of one Items row.
        /// </summary>
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        [System.Web.Http.HttpPatch]
        public IHttpActionResult PatchTestProtocolItems([FromODataUri]string Code, [FromODataUri]int ItemsLineNum, DeepDelta<TestProtocolItems> model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolItems, ITestProtocolItems> TestProtocolItemsSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolItems)) as ProcessForceUdoChildBeanSerializer<TestProtocolItems, ITestProtocolItems>;
            ITestProtocolItems objToUpdate = udoKey.Items.FirstOrDefault(item => ItemsLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("Items", "Items");
            }
            // Read current values, overlay the sent fields, write back; this order keeps unsent
            // fields unchanged.
            TestProtocolItems model1 = TestProtocolItemsSerializer.ToModel(objToUpdate);
            model.Patch(model1);
            TestProtocolItemsSerializer.Update(objToUpdate, model1);
            base.Update(udoKey);
            return Ok(TestProtocolItemsSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Deletes one Items row; only a row that is both numbered ItemsLineNum and filled
        /// qualifies.
        /// </summary>
        [ODataRoute("({Code})/Items({ItemsLineNum})")]
        [System.Web.Http.HttpDelete]
        public IHttpActionResult DeleteTestProtocolItems([FromODataUri]string Code, [FromODataUri]int ItemsLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            IUDOChildBean objToDelete = (udoKey.Items as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as ITestProtocolItems).U_LineNum == ItemsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objToDelete != null)
            {
                // Position in the child collection, as DelRowAtPos expects, e.g. line number 7
                // held at position 0 is removed with DelRowAtPos(0).
                int posInUDOChildCollection = (objToDelete as IAdvancedUDOChildBean).CurrentPosition;
                udoKey.Items.DelRowAtPos(posInUDOChildCollection);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            base.Update(udoKey);
            return Ok();
        }
        #endregion

        #region FrequencyRules

        /// <summary>
        /// Lists every FrequencyRules row; query options act in memory on the list from the
        /// converted parent.
        /// </summary>
        [ODataRoute("({Code})/FrequencyRules")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<TestProtocolFrequencyRules> GetTestProtocolFrequencyRules([FromODataUri]string Code)
        {
            ITestProtocol obj = base.GetObjectInstance(Code);
            return Serializer.ToModel(obj).FrequencyRules.AsQueryable();
        }

        /// <summary>
        /// One FrequencyRules row by line number, from the fully converted parent model.
        /// </summary>
        [ODataRoute("({Code})/FrequencyRules({FrequencyRulesLineNum})")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<TestProtocolFrequencyRules> GetTestProtocolFrequencyRules([FromODataUri]string Code, [FromODataUri]int FrequencyRulesLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            TestProtocolFrequencyRules model = Serializer.ToModel(udoKey).FrequencyRules.FirstOrDefault(item => FrequencyRulesLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("FrequencyRules", "FrequencyRules");
            }
            return SingleResult.Create(new List<TestProtocolFrequencyRules> { model }.AsQueryable());
        }

        /// <summary>
        /// Appends a FrequencyRules row from the body and returns the model of that new row after
        /// base.Update.
        /// </summary>
        [ODataRoute("({Code})/FrequencyRules")]
        [System.Web.Http.HttpPost]
        public IHttpActionResult PostTestProtocolFrequencyRules([FromODataUri]string Code, TestProtocolFrequencyRules model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolFrequencyRules, ITestProtocolFrequencyRules> TestProtocolFrequencyRulesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolFrequencyRules)) as ProcessForceUdoChildBeanSerializer<TestProtocolFrequencyRules, ITestProtocolFrequencyRules>;
            // The new row is placed at Count - 1 so that FillNew, which gets the collection rather
            // than a row, fills this row.
            udoKey.FrequencyRules.Add();
            udoKey.FrequencyRules.SetCurrentLine(udoKey.FrequencyRules.Count - 1);
            TestProtocolFrequencyRulesSerializer.FillNew(udoKey.FrequencyRules, model);
            base.Update(udoKey);
            return Ok(TestProtocolFrequencyRulesSerializer.ToModel(udoKey.FrequencyRules));
        }

        /// <summary>
        /// Replaces one FrequencyRules row in place with the request body.
        /// </summary>
        [ODataRoute("({Code})/FrequencyRules({FrequencyRulesLineNum})")]
        [System.Web.Http.HttpPut]
        public IHttpActionResult PutTestProtocolFrequencyRules([FromODataUri]string Code, [FromODataUri]int FrequencyRulesLineNum, TestProtocolFrequencyRules model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolFrequencyRules, ITestProtocolFrequencyRules> TestProtocolFrequencyRulesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolFrequencyRules)) as ProcessForceUdoChildBeanSerializer<TestProtocolFrequencyRules, ITestProtocolFrequencyRules>;
            ITestProtocolFrequencyRules objToUpdate = udoKey.FrequencyRules.FirstOrDefault(item => FrequencyRulesLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                // Thrown before base.Update, leaving the parent unchanged.
                throw new NotFoundException("FrequencyRules not found", "FrequencyRules not found");
            }
            TestProtocolFrequencyRulesSerializer.Update(objToUpdate, model);
            base.Update(udoKey);
            return Ok(TestProtocolFrequencyRulesSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Partial update of one FrequencyRules row.
        /// </summary>
        [ODataRoute("({Code})/FrequencyRules({FrequencyRulesLineNum})")]
        [System.Web.Http.HttpPatch]
        public IHttpActionResult PatchTestProtocolFrequencyRules([FromODataUri]string Code, [FromODataUri]int FrequencyRulesLineNum, DeepDelta<TestProtocolFrequencyRules> model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolFrequencyRules, ITestProtocolFrequencyRules> TestProtocolFrequencyRulesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolFrequencyRules)) as ProcessForceUdoChildBeanSerializer<TestProtocolFrequencyRules, ITestProtocolFrequencyRules>;
            ITestProtocolFrequencyRules objToUpdate = udoKey.FrequencyRules.FirstOrDefault(item => FrequencyRulesLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("FrequencyRules", "FrequencyRules");
            }
            // Start from the stored values so that Patch changes only the fields sent and Update
            // gets a complete model.
            TestProtocolFrequencyRules model1 = TestProtocolFrequencyRulesSerializer.ToModel(objToUpdate);
            model.Patch(model1);
            TestProtocolFrequencyRulesSerializer.Update(objToUpdate, model1);
            base.Update(udoKey);
            return Ok(TestProtocolFrequencyRulesSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Deletes one FrequencyRules row found by line number among filled child rows.
        /// </summary>
        [ODataRoute("({Code})/FrequencyRules({FrequencyRulesLineNum})")]
        [System.Web.Http.HttpDelete]
        public IHttpActionResult DeleteTestProtocolFrequencyRules([FromODataUri]string Code, [FromODataUri]int FrequencyRulesLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            IUDOChildBean objToDelete = (udoKey.FrequencyRules as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as ITestProtocolFrequencyRules).U_LineNum == FrequencyRulesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objToDelete != null)
            {
                // The position of the match is what DelRowAtPos takes; the line number alone does
                // not say where the row sits.
                int posInUDOChildCollection = (objToDelete as IAdvancedUDOChildBean).CurrentPosition;
                udoKey.FrequencyRules.DelRowAtPos(posInUDOChildCollection);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            base.Update(udoKey);
            return Ok();
        }
        #endregion

        #region QualityPlans

        /// <summary>
        /// Lists every QualityPlans row of one protocol, with EnableQuery working over the
        /// converted in-memory list.
        /// </summary>
        [ODataRoute("({Code})/QualityPlans")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<TestProtocolQualityPlans> GetTestProtocolQualityPlans([FromODataUri]string Code)
        {
            ITestProtocol obj = base.GetObjectInstance(Code);
            return Serializer.ToModel(obj).QualityPlans.AsQueryable();
        }

        /// <summary>
        /// One QualityPlans row by U_LineNum, picked from the converted parent model.
        /// </summary>
        [ODataRoute("({Code})/QualityPlans({QualityPlansLineNum})")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<TestProtocolQualityPlans> GetTestProtocolQualityPlans([FromODataUri]string Code, [FromODataUri]int QualityPlansLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            TestProtocolQualityPlans model = Serializer.ToModel(udoKey).QualityPlans.FirstOrDefault(item => QualityPlansLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("QualityPlans", "QualityPlans");
            }
            return SingleResult.Create(new List<TestProtocolQualityPlans> { model }.AsQueryable());
        }

        /// <summary>
        /// Adds a QualityPlans row from the body, hands the parent to base.Update and answers with
        /// the new row's model.
        /// </summary>
        [ODataRoute("({Code})/QualityPlans")]
        [System.Web.Http.HttpPost]
        public IHttpActionResult PostTestProtocolQualityPlans([FromODataUri]string Code, TestProtocolQualityPlans model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolQualityPlans, ITestProtocolQualityPlans> TestProtocolQualityPlansSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolQualityPlans)) as ProcessForceUdoChildBeanSerializer<TestProtocolQualityPlans, ITestProtocolQualityPlans>;
            // Blank row first, then the cursor to Count - 1, then FillNew; each step needs the one
            // before it.
            udoKey.QualityPlans.Add();
            udoKey.QualityPlans.SetCurrentLine(udoKey.QualityPlans.Count - 1);
            TestProtocolQualityPlansSerializer.FillNew(udoKey.QualityPlans, model);
            base.Update(udoKey);
            return Ok(TestProtocolQualityPlansSerializer.ToModel(udoKey.QualityPlans));
        }

        /// <summary>
        /// Replaces one QualityPlans row, matched among live child rows, with the request body.
        /// </summary>
        [ODataRoute("({Code})/QualityPlans({QualityPlansLineNum})")]
        [System.Web.Http.HttpPut]
        public IHttpActionResult PutTestProtocolQualityPlans([FromODataUri]string Code, [FromODataUri]int QualityPlansLineNum, TestProtocolQualityPlans model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolQualityPlans, ITestProtocolQualityPlans> TestProtocolQualityPlansSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolQualityPlans)) as ProcessForceUdoChildBeanSerializer<TestProtocolQualityPlans, ITestProtocolQualityPlans>;
            ITestProtocolQualityPlans objToUpdate = udoKey.QualityPlans.FirstOrDefault(item => QualityPlansLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("QualityPlans not found", "QualityPlans not found");
            }
            TestProtocolQualityPlansSerializer.Update(objToUpdate, model);
            base.Update(udoKey);
            return Ok(TestProtocolQualityPlansSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Partial update of one QualityPlans row.
        /// </summary>
        [ODataRoute("({Code})/QualityPlans({QualityPlansLineNum})")]
        [System.Web.Http.HttpPatch]
        public IHttpActionResult PatchTestProtocolQualityPlans([FromODataUri]string Code, [FromODataUri]int QualityPlansLineNum, DeepDelta<TestProtocolQualityPlans> model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolQualityPlans, ITestProtocolQualityPlans> TestProtocolQualityPlansSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolQualityPlans)) as ProcessForceUdoChildBeanSerializer<TestProtocolQualityPlans, ITestProtocolQualityPlans>;
            ITestProtocolQualityPlans objToUpdate = udoKey.QualityPlans.FirstOrDefault(item => QualityPlansLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("QualityPlans", "QualityPlans");
            }
            // Current values first, sent fields overlaid by Patch, merged model written by Update,
            // so unsent fields keep their stored values.
            TestProtocolQualityPlans model1 = TestProtocolQualityPlansSerializer.ToModel(objToUpdate);
            model.Patch(model1);
            TestProtocolQualityPlansSerializer.Update(objToUpdate, model1);
            base.Update(udoKey);
            return Ok(TestProtocolQualityPlansSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Deletes one QualityPlans row matched by line number and filled state.
        /// </summary>
        [ODataRoute("({Code})/QualityPlans({QualityPlansLineNum})")]
        [System.Web.Http.HttpDelete]
        public IHttpActionResult DeleteTestProtocolQualityPlans([FromODataUri]string Code, [FromODataUri]int QualityPlansLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            IUDOChildBean objToDelete = (udoKey.QualityPlans as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as ITestProtocolQualityPlans).U_LineNum == QualityPlansLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objToDelete != null)
            {
                // DelRowAtPos expects the row's position within the collection, read here from the
                // matched bean.
                int posInUDOChildCollection = (objToDelete as IAdvancedUDOChildBean).CurrentPosition;
                udoKey.QualityPlans.DelRowAtPos(posInUDOChildCollection);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            base.Update(udoKey);
            return Ok();
        }
        #endregion

        #region Attachments

        /// <summary>
        /// Lists every Attachments row; query options run in memory over the list from the
        /// converted parent.
        /// </summary>
        [ODataRoute("({Code})/Attachments")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<TestProtocolAttachments> GetTestProtocolAttachments([FromODataUri]string Code)
        {
            ITestProtocol obj = base.GetObjectInstance(Code);
            return Serializer.ToModel(obj).Attachments.AsQueryable();
        }

        /// <summary>
        /// One Attachments row by line number, from the converted parent model.
        /// </summary>
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<TestProtocolAttachments> GetTestProtocolAttachments([FromODataUri]string Code, [FromODataUri]int AttachmentsLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            TestProtocolAttachments model = Serializer.ToModel(udoKey).Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("Attachments", "Attachments");
            }
            return SingleResult.Create(new List<TestProtocolAttachments> { model }.AsQueryable());
        }

        /// <summary>
        /// Appends an Attachments row from the body and answers with the model of the new row after
        /// base.Update.
        /// </summary>
        [ODataRoute("({Code})/Attachments")]
        [System.Web.Http.HttpPost]
        public IHttpActionResult PostTestProtocolAttachments([FromODataUri]string Code, TestProtocolAttachments model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolAttachments, ITestProtocolAttachments> TestProtocolAttachmentsSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolAttachments)) as ProcessForceUdoChildBeanSerializer<TestProtocolAttachments, ITestProtocolAttachments>;
            // Add then SetCurrentLine(Count - 1) puts the cursor on the new row that FillNew then
            // fills.
            udoKey.Attachments.Add();
            udoKey.Attachments.SetCurrentLine(udoKey.Attachments.Count - 1);
            TestProtocolAttachmentsSerializer.FillNew(udoKey.Attachments, model);
            base.Update(udoKey);
            return Ok(TestProtocolAttachmentsSerializer.ToModel(udoKey.Attachments));
        }

        /// <summary>
        /// Replaces one Attachments row in place with the request body.
        /// </summary>
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        [System.Web.Http.HttpPut]
        public IHttpActionResult PutTestProtocolAttachments([FromODataUri]string Code, [FromODataUri]int AttachmentsLineNum, TestProtocolAttachments model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolAttachments, ITestProtocolAttachments> TestProtocolAttachmentsSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolAttachments)) as ProcessForceUdoChildBeanSerializer<TestProtocolAttachments, ITestProtocolAttachments>;
            ITestProtocolAttachments objToUpdate = udoKey.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("Attachments not found", "Attachments not found");
            }
            TestProtocolAttachmentsSerializer.Update(objToUpdate, model);
            base.Update(udoKey);
            return Ok(TestProtocolAttachmentsSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Partial update of one Attachments row.
        /// </summary>
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        [System.Web.Http.HttpPatch]
        public IHttpActionResult PatchTestProtocolAttachments([FromODataUri]string Code, [FromODataUri]int AttachmentsLineNum, DeepDelta<TestProtocolAttachments> model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolAttachments, ITestProtocolAttachments> TestProtocolAttachmentsSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolAttachments)) as ProcessForceUdoChildBeanSerializer<TestProtocolAttachments, ITestProtocolAttachments>;
            ITestProtocolAttachments objToUpdate = udoKey.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("Attachments", "Attachments");
            }
            // The row's current values seed the model, so Patch only overwrites the fields the
            // client sent before Update writes it back.
            TestProtocolAttachments model1 = TestProtocolAttachmentsSerializer.ToModel(objToUpdate);
            model.Patch(model1);
            TestProtocolAttachmentsSerializer.Update(objToUpdate, model1);
            base.Update(udoKey);
            return Ok(TestProtocolAttachmentsSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Deletes one Attachments row matched by line number among filled child rows.
        /// </summary>
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        [System.Web.Http.HttpDelete]
        public IHttpActionResult DeleteTestProtocolAttachments([FromODataUri]string Code, [FromODataUri]int AttachmentsLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            IUDOChildBean objToDelete = (udoKey.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as ITestProtocolAttachments).U_LineNum == AttachmentsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objToDelete != null)
            {
                // Position, not line number, identifies the row for DelRowAtPos.
                int posInUDOChildCollection = (objToDelete as IAdvancedUDOChildBean).CurrentPosition;
                udoKey.Attachments.DelRowAtPos(posInUDOChildCollection);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            base.Update(udoKey);
            return Ok();
        }
        #endregion

        #region ItemProperties

        /// <summary>
        /// Lists every ItemProperties row of one protocol, with EnableQuery acting in memory on the
        /// converted child list.
        /// </summary>
        [ODataRoute("({Code})/ItemProperties")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public IQueryable<TestProtocolItemProperties> GetTestProtocolItemProperties([FromODataUri]string Code)
        {
            ITestProtocol obj = base.GetObjectInstance(Code);
            return Serializer.ToModel(obj).ItemProperties.AsQueryable();
        }

        /// <summary>
        /// One ItemProperties row by U_LineNum, picked from the fully converted parent model.
        /// </summary>
        [ODataRoute("({Code})/ItemProperties({ItemPropertiesLineNum})")]
        [System.Web.Http.HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        public SingleResult<TestProtocolItemProperties> GetTestProtocolItemProperties([FromODataUri]string Code, [FromODataUri]int ItemPropertiesLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            TestProtocolItemProperties model = Serializer.ToModel(udoKey).ItemProperties.FirstOrDefault(item => ItemPropertiesLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("ItemProperties", "ItemProperties");
            }
            return SingleResult.Create(new List<TestProtocolItemProperties> { model }.AsQueryable());
        }

        /// <summary>
        /// Appends an ItemProperties row built from the body and returns that new row's model after
        /// base.Update.
        /// </summary>
        [ODataRoute("({Code})/ItemProperties")]
        [System.Web.Http.HttpPost]
        public IHttpActionResult PostTestProtocolItemProperties([FromODataUri]string Code, TestProtocolItemProperties model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolItemProperties, ITestProtocolItemProperties> TestProtocolItemPropertiesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolItemProperties)) as ProcessForceUdoChildBeanSerializer<TestProtocolItemProperties, ITestProtocolItemProperties>;
            // The cursor moves to the new last row, Count - 1, so FillNew fills that row.
            udoKey.ItemProperties.Add();
            udoKey.ItemProperties.SetCurrentLine(udoKey.ItemProperties.Count - 1);
            TestProtocolItemPropertiesSerializer.FillNew(udoKey.ItemProperties, model);
            base.Update(udoKey);
            return Ok(TestProtocolItemPropertiesSerializer.ToModel(udoKey.ItemProperties));
        }

        /// <summary>
        /// Replaces one ItemProperties row, matched among live child rows, with the request body.
        /// </summary>
        [ODataRoute("({Code})/ItemProperties({ItemPropertiesLineNum})")]
        [System.Web.Http.HttpPut]
        public IHttpActionResult PutTestProtocolItemProperties([FromODataUri]string Code, [FromODataUri]int ItemPropertiesLineNum, TestProtocolItemProperties model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolItemProperties, ITestProtocolItemProperties> TestProtocolItemPropertiesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolItemProperties)) as ProcessForceUdoChildBeanSerializer<TestProtocolItemProperties, ITestProtocolItemProperties>;
            ITestProtocolItemProperties objToUpdate = udoKey.ItemProperties.FirstOrDefault(item => ItemPropertiesLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("ItemProperties not found", "ItemProperties not found");
            }
            TestProtocolItemPropertiesSerializer.Update(objToUpdate, model);
            base.Update(udoKey);
            return Ok(TestProtocolItemPropertiesSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Partial update of one ItemProperties row.
        /// </summary>
        [ODataRoute("({Code})/ItemProperties({ItemPropertiesLineNum})")]
        [System.Web.Http.HttpPatch]
        public IHttpActionResult PatchTestProtocolItemProperties([FromODataUri]string Code, [FromODataUri]int ItemPropertiesLineNum, DeepDelta<TestProtocolItemProperties> model)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<TestProtocolItemProperties, ITestProtocolItemProperties> TestProtocolItemPropertiesSerializer = GetService<ISerializerHandler>().Get(typeof(ITestProtocolItemProperties)) as ProcessForceUdoChildBeanSerializer<TestProtocolItemProperties, ITestProtocolItemProperties>;
            ITestProtocolItemProperties objToUpdate = udoKey.ItemProperties.FirstOrDefault(item => ItemPropertiesLineNum == item.U_LineNum);
            if (objToUpdate == null)
            {
                throw new NotFoundException("ItemProperties", "ItemProperties");
            }
            // Current values first, then the sent fields, then Update; unsent fields keep their
            // stored values.
            TestProtocolItemProperties model1 = TestProtocolItemPropertiesSerializer.ToModel(objToUpdate);
            model.Patch(model1);
            TestProtocolItemPropertiesSerializer.Update(objToUpdate, model1);
            base.Update(udoKey);
            return Ok(TestProtocolItemPropertiesSerializer.ToModel(objToUpdate));
        }

        /// <summary>
        /// Deletes one ItemProperties row whose line number matches and whose row is filled.
        /// </summary>
        [ODataRoute("({Code})/ItemProperties({ItemPropertiesLineNum})")]
        [System.Web.Http.HttpDelete]
        public IHttpActionResult DeleteTestProtocolItemProperties([FromODataUri]string Code, [FromODataUri]int ItemPropertiesLineNum)
        {
            ITestProtocol udoKey = base.GetObjectInstance(Code);
            IUDOChildBean objToDelete = (udoKey.ItemProperties as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as ITestProtocolItemProperties).U_LineNum == ItemPropertiesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (objToDelete != null)
            {
                // DelRowAtPos removes by the row's position in the collection, taken from the
                // matched bean.
                int posInUDOChildCollection = (objToDelete as IAdvancedUDOChildBean).CurrentPosition;
                udoKey.ItemProperties.DelRowAtPos(posInUDOChildCollection);
            }
            else
            {
                // A miss throws here, so base.Update is never reached and nothing is removed.
                throw new NotFoundException("udo", "udo");
            }
            base.Update(udoKey);
            return Ok();
        }
        #endregion

    }
}
