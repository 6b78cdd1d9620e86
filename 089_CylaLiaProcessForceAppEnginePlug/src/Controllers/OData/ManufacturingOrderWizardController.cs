/*
 * Exposes a manufacturing-order wizard as an OData entity set, with custom actions and endpoints
 * for its child rows. The generate, create and reschedule actions share one setup. Each loads the
 * wizard with caching, creates a new ProgressService, stores it in the wizard service's cache
 * under the wizard key and attaches it to the wizard. Each then runs the operation with the
 * session token. The wizard service is kept once per session in SessionCustomData. The Sources,
 * Orders, Relations and nested RcmsLinks endpoints load the parent with GetObjectInstance, find a
 * row by U_LineNum, change it through a child-bean serializer and save the whole parent with
 * Update.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Models;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using System;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Services;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using Newtonsoft.Json;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Every ODataRoute below is relative to this prefix, so "({Code})/Sources" is served as
    /// ManufacturingOrderWizard('&lt;code&gt;')/Sources.
    /// </summary>
    [ODataRoutePrefix("ManufacturingOrderWizard")]
    public class ManufacturingOrderWizardController : ProcessForceODataController<ManufacturingOrderWizard, IManufacturingOrderWizard, string>
    {
        /// <summary>
        /// Backing table name; the entity key is a string, matching the third generic argument of
        /// the base controller.
        /// </summary>
        protected override string TableName => "@CT_PF_OMOW";

        /// <summary>
        /// The "Code" key is the value that arrives as the key or Code parameter in every action
        /// and route below.
        /// </summary>
        protected override string KeyName => "Code";

        protected override string ObjectType => "ManufacturingOrderWizard";

        protected override eUDOVersion UDOVersion => eUDOVersion.V110;

        #region Actions
        /// <summary>
        /// Starts building the order tree for a wizard. It returns 204 No Content with no body, and
        /// any exception from the wizard propagates unchanged, without the status bookkeeping that
        /// CreateManufacturingOrders does.
        /// </summary>
        [HttpPost]
        public IHttpActionResult GenerateManufacturingOrders([FromODataUri] string key, ODataActionParameters parameters)
        {
            // Loaded with useCache true, as in the other long-running actions and in
            // GetProgressValue; the plain child and utility actions pass false.
            IManufacturingOrderWizard wizard = this.GetWizard(key, true);

            var progressService = new ProgressService();

            // The progress service is put in the cache under the same key before the wizard
            // receives it, so the same object is held both by the cache entry and by the wizard.
            SetProgressService(key, progressService);

            wizard.ProgressService = progressService;


            // The session token is handed to the wizard for the work it does; the controller
            // itself waits for this call to return before responding.
            wizard.GenerateManufacturingOrdersTree(Session.Token);
            return StatusCode(System.Net.HttpStatusCode.NoContent);

        }
        /// <summary>
        /// Creates the manufacturing orders. If anything in the setup or the run throws, every
        /// order still marked Running is switched to Failure with the exception message, the wizard
        /// is saved, and the original exception is rethrown.
        /// </summary>
        [HttpPost]
        public IHttpActionResult CreateManufacturingOrders([FromODataUri] string key, ODataActionParameters parameters)
            
        {
            try
            {
                // Declared inside the try block, so this instance is out of scope in the catch,
                // which loads the wizard again.
                var wizard = this.GetWizard(key, true);
            
                var progressService = new ProgressService();

                SetProgressService(key, progressService);

                wizard.ProgressService = progressService;

                wizard.CreateManufacturingOrders(Session.Token);
            }
            catch (Exception ex)
            {
                // The default useCache of false means the catch works on a freshly read wizard
                // rather than the cached instance used inside the try.
                var wizard = this.GetWizard(key);
                // Only Running orders change. For example, with five orders of which two are
                // Running, just those two get Failure and U_LastErrorMsg, and the other three keep
                // their status and message. ToList is needed because ForEach is a List method.
                wizard.Orders
                    .Where(o => o.U_Status == CylaLia.ProcessForce.API.Enumerators.MORWizardOrderStatus.Running)
                    .ToList()
                    .ForEach(o =>
                    {
                        o.U_Status = CylaLia.ProcessForce.API.Enumerators.MORWizardOrderStatus.Failure;
                        o.U_LastErrorMsg = ex.Message;
                    });
                // The failure statuses are saved before rethrowing; without this call the request
                // would still fail but the orders would stay Running in storage.
                wizard.Update();
                // A bare throw keeps the original exception and stack trace, so the caller sees
                // the creation error and not one raised in this handler.
                throw;
            }

            
            return StatusCode(System.Net.HttpStatusCode.NoContent);

        }
        /// <summary>
        /// Reschedules the wizard's orders with the same progress-service setup, but answers 200 OK
        /// with an empty body instead of 204.
        /// </summary>
        [HttpPost]
        public IHttpActionResult RescheduleManufacturingOrders([FromODataUri] string key, ODataActionParameters parameters)
        {

            IManufacturingOrderWizard wizard = this.GetWizard(key, true);

            var progressService = new ProgressService();

            SetProgressService(key, progressService);

            wizard.ProgressService = progressService;

            wizard.RescheduleManufacturingOrders(Session.Token);
            return Ok();

        }

        /// <summary>
        /// Gets the wizard from the per-session service for the current company and code. A null
        /// result and a result with an empty Code are both treated as "not found" and raise
        /// AppEngineException. useCache is forwarded to the service unchanged.
        /// </summary>
        private IManufacturingOrderWizard GetWizard(string code, bool useCache = false)
        {
            var wizard = GetWizardService().GetManufacturingOrderWizard(this.Company, code, useCache);
            // The null-conditional turns a null wizard into a null Code, so the single
            // IsNullOrEmpty test covers both cases.
            if (string.IsNullOrEmpty(wizard?.Code))
            {
                throw new AppEngineException("Wizard  with given key don't exists");
            }

            return wizard;
        }

        /// <summary>
        /// Stores the progress service in the wizard service's cache under the wizard code, the
        /// same key the actions and GetProgressValue pass to GetWizard.
        /// </summary>
        private void SetProgressService(string code, IProgressService progressService)
        {
            this.GetWizardService().SetProgressServiceToCache(code, progressService);
        }
        #endregion Actions

        #region FunctionImport

        /// <summary>
        /// Reads the current progress of a cached wizard. The value is serialized with Json.NET
        /// into a string and that string is passed to Ok, so the body is a JSON text carried as a
        /// string value that the client must parse a second time.
        /// </summary>
        [HttpGet]
        public IHttpActionResult GetProgressValue([FromODataUri] string key)
        {
            var wizard = GetWizard(key, true);
            return Ok(JsonConvert.SerializeObject(wizard.GetProgressValue()));
        }

        /// <summary>
        /// Sets the create flag on all wizard rows in one call. This action does not call Update
        /// itself.
        /// </summary>
        [HttpPost]
        public IHttpActionResult SetAllAsCreate([FromODataUri] string key, ODataActionParameters parameters)
        {
            var wizard = GetWizard(key);
            // A missing "AsCreate" entry throws KeyNotFoundException, a null entry fails when
            // unboxed to bool, and a value of another type throws InvalidCastException.
            var asCreate = (bool)parameters["AsCreate"];
            wizard.SetAllAsCreate(asCreate);
            return this.Ok();
        }

        [HttpPost]
        public IHttpActionResult RemoveSources([FromODataUri] string key, ODataActionParameters parameters)
        {
            var wizard = GetWizard(key);
            // The "sources" parameter must be castable to IEnumerable<int>, or the cast throws.
            // ToList copies the numbers into a list before they are handed to the wizard.
            var sources = (System.Collections.Generic.IEnumerable<int>)parameters["sources"];
            wizard.RemoveSources(sources.ToList());
            return this.Ok();
        }

        [HttpPost]
        public IHttpActionResult RemoveAllSources([FromODataUri] string key, ODataActionParameters parameters)
        {
            // Loaded with useCache false, like the other utility actions, so the removal runs
            // against a freshly read wizard.
            var wizard = GetWizard(key);
            wizard.RemoveAllSources();
            return this.Ok();
        }

        /// <summary>
        /// Calls the service directly with Company and key, without GetWizard. An unknown key
        /// therefore does not produce the AppEngineException raised elsewhere, and the service's
        /// answer is returned as the body.
        /// </summary>
        [HttpGet]
        public IHttpActionResult CheckIfReschedulingRequired([FromODataUri] string key)
        {
            var isRequired = GetWizardService().CheckIfReschedulingRequired(Company, key);

            return Ok(isRequired);
        }


        /// <summary>
        /// Keeps one wizard service per session in SessionCustomData under a fixed key. The first
        /// call resolves it with GetService and stores it, and later calls in the same session get
        /// that same instance, which holds the progress-service cache used above.
        /// </summary>
        private IManufacturingOrderWizardService GetWizardService()
        {

            const string serviceKeyName = "IManufacturingOrderWizardService";
            // The stored object is cast to the service interface; anything else under this key
            // would throw InvalidCastException here.
            if (Session.SessionCustomData.TryGetValue(serviceKeyName, out object service))
            {
                return (IManufacturingOrderWizardService)service;
            }
            else
            {
                var wizardServive = GetService<IManufacturingOrderWizardService>();
                // TryAdd leaves an existing entry in place; if the key is already taken, this call
                // still returns the newly resolved instance but does not store it.
                Session.SessionCustomData.TryAdd(serviceKeyName, wizardServive);
                return wizardServive;
            }

        }
        #endregion FunctionImport

/// <summary>
/// Converts the whole wizard to its model and returns its Sources in memory. EnableQuery then
/// applies $filter, $orderby, $expand and the other query options to that list, with expansion
/// limited to depth 10.
/// </summary>
[HttpGet]
[ODataRoute("({Code})/Sources")]
[EnableQuery(MaxExpansionDepth = 10)]
public IQueryable<ManufacturingOrderWizardSources> GetManufacturingOrderWizardSources([FromODataUri] string Code)
{
IManufacturingOrderWizard _manufacturingorderwizard = GetObjectInstance(Code);
return (Serializer.ToModel(_manufacturingorderwizard)).Sources.AsQueryable();
}

/// <summary>
/// Returns the first source row whose U_LineNum matches, or NotFoundException. Wrapping the row in
/// a one-item list lets SingleResult and EnableQuery apply $select and $expand to it.
/// </summary>
[HttpGet]
[ODataRoute("({Code})/Sources({SourcesLineNum})")]
[EnableQuery(MaxExpansionDepth = 10)]
public SingleResult<ManufacturingOrderWizardSources> GetManufacturingOrderWizardSources([FromODataUri] string Code, [FromODataUri] int SourcesLineNum)
{
IManufacturingOrderWizard _manufacturingorderwizard = GetObjectInstance(Code);
var item = (Serializer.ToModel(_manufacturingorderwizard)).Sources.FirstOrDefault(line => SourcesLineNum == line.U_LineNum);
if (item == null)
{
throw new NotFoundException("Sources","Sources");
}
return SingleResult.Create(new System.Collections.Generic.List<ManufacturingOrderWizardSources>(){item}.AsQueryable());
}

/// <summary>
/// Adds a source row. Add appends an empty row, and SetCurrentLine(Count - 1) makes that new last
/// row current so FillNew writes into it. For example, with 3 rows Add makes Count 4, and line
/// index 3 receives the model values.
/// </summary>
[HttpPost]
[ODataRoute("({Code})/Sources")]
public IHttpActionResult PostManufacturingOrderWizardSources([FromODataUri] string Code, ManufacturingOrderWizardSources model)
{
    var entity = GetObjectInstance(Code);
    var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardSources)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardSources, IManufacturingOrderWizardSources>;
    entity.Sources.Add();
    entity.Sources.SetCurrentLine(entity.Sources.Count - 1);
    serializer.FillNew(entity.Sources, model);
    // Child rows are saved only by updating the parent wizard; without this call the new row would
    // exist only in the loaded instance.
    this.Update(entity);
    return this.Ok(serializer.ToModel(entity.Sources));
}

/// <summary>
/// Finds the source row by U_LineNum on the live bean, writes the model's values into it, saves the
/// parent and returns the row as a model.
/// </summary>
[HttpPut]
[ODataRoute("({Code})/Sources({SourcesLineNum})")]
public IHttpActionResult PutManufacturingOrderWizardSources([FromODataUri] string Code, [FromODataUri] int SourcesLineNum, ManufacturingOrderWizardSources model)
{
IManufacturingOrderWizard entity = GetObjectInstance(Code);
var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardSources)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardSources,IManufacturingOrderWizardSources>;
var childBean = entity.Sources.FirstOrDefault(item => SourcesLineNum == item.U_LineNum);
if (childBean == null)
{
    throw new NotFoundException("Sources not found", "Sources not found");
}
serializer.Update(childBean, model);
this.Update(entity);
return this.Ok(serializer.ToModel(childBean));
}



/// <summary>
/// Partial update. The row is read into a model, the delta overwrites only the properties the
/// client sent, and the merged model is written back. If only one property is sent, every other
/// property keeps the value read from the row.
/// </summary>
[HttpPatch]
[ODataRoute("({Code})/Sources({SourcesLineNum})")]
public IHttpActionResult PatchManufacturingOrderWizardSources([FromODataUri] string Code, [FromODataUri] int SourcesLineNum, DeepDelta<ManufacturingOrderWizardSources> model)
{
IManufacturingOrderWizard entity = GetObjectInstance(Code);
var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardSources)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardSources,IManufacturingOrderWizardSources>;
var childBean = entity.Sources.FirstOrDefault(item => SourcesLineNum == item.U_LineNum);
if (childBean == null)
{
    throw new NotFoundException("Sources","Sources");
}
var sourcesModel = serializer.ToModel(childBean);
model.Patch(sourcesModel);
serializer.Update(childBean, sourcesModel);
this.Update(entity);
return this.Ok(serializer.ToModel(childBean));
}

/// <summary>
/// Searches the master bean's Childs instead of Sources and requires IsRowFilled, so an empty row
/// with the same line number is skipped. DelRowAtPos takes the bean's CurrentPosition, a row
/// position that is not the U_LineNum given in the route.
/// </summary>
[HttpDelete]
[ODataRoute("({Code})/Sources({SourcesLineNum})")]
public IHttpActionResult DeleteManufacturingOrderWizardSources([FromODataUri] string Code, [FromODataUri] int SourcesLineNum)
{
    IManufacturingOrderWizard entity = GetObjectInstance(Code);
    var childBean = (entity.Sources as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(bean => (bean as IManufacturingOrderWizardSources).U_LineNum == SourcesLineNum && (bean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
    if(childBean != null)
    {
        var currentPosition = (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
        entity.Sources.DelRowAtPos(currentPosition);
    }
    else
    {
        throw new NotFoundException("udo","udo");
    }
    this.Update(entity);
    return this.Ok();
}
/// <summary>
/// Same in-memory read pattern as Sources, applied to the wizard's Orders.
/// </summary>
[HttpGet]
[ODataRoute("({Code})/Orders")]
[EnableQuery(MaxExpansionDepth = 10)]
public IQueryable<ManufacturingOrderWizardOrders> GetManufacturingOrderWizardOrders([FromODataUri] string Code)
{
IManufacturingOrderWizard _manufacturingorderwizard = GetObjectInstance(Code);
return (Serializer.ToModel(_manufacturingorderwizard)).Orders.AsQueryable();
}

/// <summary>
/// Returns the first order row with the given U_LineNum, wrapped in SingleResult so query options
/// still apply; a missing line raises NotFoundException.
/// </summary>
[HttpGet]
[ODataRoute("({Code})/Orders({OrdersLineNum})")]
[EnableQuery(MaxExpansionDepth = 10)]
public SingleResult<ManufacturingOrderWizardOrders> GetManufacturingOrderWizardOrders([FromODataUri] string Code, [FromODataUri] int OrdersLineNum)
{
IManufacturingOrderWizard _manufacturingorderwizard = GetObjectInstance(Code);
var item = (Serializer.ToModel(_manufacturingorderwizard)).Orders.FirstOrDefault(line => OrdersLineNum == line.U_LineNum);
if (item == null)
{
throw new NotFoundException("Orders","Orders");
}
return SingleResult.Create(new System.Collections.Generic.List<ManufacturingOrderWizardOrders>(){item}.AsQueryable());
}

/// <summary>
/// Appends an empty order row, makes it current by index Count - 1, fills it from the model and
/// saves the parent wizard.
/// </summary>
[HttpPost]
[ODataRoute("({Code})/Orders")]
public IHttpActionResult PostManufacturingOrderWizardOrders([FromODataUri] string Code, ManufacturingOrderWizardOrders model)
{
    var entity = GetObjectInstance(Code);
    var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardOrders)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardOrders, IManufacturingOrderWizardOrders>;
    entity.Orders.Add();
    entity.Orders.SetCurrentLine(entity.Orders.Count - 1);
    serializer.FillNew(entity.Orders, model);
    this.Update(entity);
    return this.Ok(serializer.ToModel(entity.Orders));
}

/// <summary>
/// Finds the order row by U_LineNum, writes the model into it and saves the parent; a missing line
/// raises NotFoundException before anything changes.
/// </summary>
[HttpPut]
[ODataRoute("({Code})/Orders({OrdersLineNum})")]
public IHttpActionResult PutManufacturingOrderWizardOrders([FromODataUri] string Code, [FromODataUri] int OrdersLineNum, ManufacturingOrderWizardOrders model)
{
IManufacturingOrderWizard entity = GetObjectInstance(Code);
var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardOrders)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardOrders,IManufacturingOrderWizardOrders>;
var childBean = entity.Orders.FirstOrDefault(item => OrdersLineNum == item.U_LineNum);
if (childBean == null)
{
    throw new NotFoundException("Orders not found", "Orders not found");
}
serializer.Update(childBean, model);
this.Update(entity);
return this.Ok(serializer.ToModel(childBean));
}



/// <summary>
/// Reads the order row into a model, applies only the fields present in the delta, writes the
/// merged model back and saves the parent.
/// </summary>
[HttpPatch]
[ODataRoute("({Code})/Orders({OrdersLineNum})")]
public IHttpActionResult PatchManufacturingOrderWizardOrders([FromODataUri] string Code, [FromODataUri] int OrdersLineNum, DeepDelta<ManufacturingOrderWizardOrders> model)
{
IManufacturingOrderWizard entity = GetObjectInstance(Code);
var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardOrders)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardOrders,IManufacturingOrderWizardOrders>;
var childBean = entity.Orders.FirstOrDefault(item => OrdersLineNum == item.U_LineNum);
if (childBean == null)
{
    throw new NotFoundException("Orders","Orders");
}
var ordersModel = serializer.ToModel(childBean);
model.Patch(ordersModel);
serializer.Update(childBean, ordersModel);
this.Update(entity);
return this.Ok(serializer.ToModel(childBean));
}

/// <summary>
/// Finds the first filled child bean whose line number matches and deletes it by its current
/// position, then saves the parent wizard.
/// </summary>
[HttpDelete]
[ODataRoute("({Code})/Orders({OrdersLineNum})")]
public IHttpActionResult DeleteManufacturingOrderWizardOrders([FromODataUri] string Code, [FromODataUri] int OrdersLineNum)
{
    IManufacturingOrderWizard entity = GetObjectInstance(Code);
    var childBean = (entity.Orders as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(bean => (bean as IManufacturingOrderWizardOrders).U_LineNum == OrdersLineNum && (bean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
    if(childBean != null)
    {
        var currentPosition = (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
        entity.Orders.DelRowAtPos(currentPosition);
    }
    else
    {
        throw new NotFoundException("udo","udo");
    }
    this.Update(entity);
    return this.Ok();
}
/// <summary>
/// Finds the order in the wizard model by U_LineNum and returns that order's RcmsLinks list, so the
/// links come nested under the matching order.
/// </summary>
[HttpGet]
[ODataRoute("({Code})/Orders({OrdersLineNum})/RcmsLinks")]
[EnableQuery(MaxExpansionDepth = 10)]
public IQueryable<ManufacturingOrderWizardRcmsLinks> GetManufacturingOrderWizardRcmsLinks([FromODataUri] string Code, [FromODataUri] int OrdersLineNum)
{
    var entity = GetObjectInstance(Code);
    var item = (Serializer.ToModel(entity)).Orders.FirstOrDefault(o => o.U_LineNum == OrdersLineNum);
    if(item == null)
    {
        throw new NotFoundException("Orders", "Orders");
    }

    return item.RcmsLinks.AsQueryable();
}

/// <summary>
/// Two-level lookup: first the order by OrdersLineNum, then the link inside that order's RcmsLinks
/// by RcmsLinksLineNum. Each missing level raises its own NotFoundException.
/// </summary>
[HttpGet]
[ODataRoute("({Code})/Orders({OrdersLineNum})/RcmsLinks({RcmsLinksLineNum})")]
[EnableQuery(MaxExpansionDepth = 10)]
public SingleResult<ManufacturingOrderWizardRcmsLinks> GetManufacturingOrderWizardRcmsLinks([FromODataUri] string Code, [FromODataUri] int OrdersLineNum, [FromODataUri] int RcmsLinksLineNum)
{
    var entity = GetObjectInstance(Code);
    var orders = (Serializer.ToModel(entity)).Orders.FirstOrDefault(o => o.U_LineNum == OrdersLineNum);
    if(orders == null)
    {
        throw new NotFoundException("Orders", "Orders");
    }

    var item = orders.RcmsLinks.FirstOrDefault(line => RcmsLinksLineNum == line.U_LineNum);
    if (item == null)
    {
        throw new NotFoundException("RcmsLinks", "RcmsLinks");
    }
    return SingleResult.Create(new System.Collections.Generic.List<ManufacturingOrderWizardRcmsLinks>(){item}.AsQueryable());
}

/// <summary>
/// Requires the order line to exist, then appends a row to the wizard-level RcmsLinks bean and
/// fills it from the model. The row is made current by index Count - 1, as in the other POSTs.
/// </summary>
[HttpPost]
[ODataRoute("({Code})/Orders({OrdersLineNum})/RcmsLinks")]
public IHttpActionResult PostManufacturingOrderWizardRcmsLinks([FromODataUri] string Code, [FromODataUri] int OrdersLineNum, ManufacturingOrderWizardRcmsLinks model)
{
    var entity = GetObjectInstance(Code);
    var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardRcmsLinks)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardRcmsLinks, IManufacturingOrderWizardRcmsLinks>;
    var orders = entity.Orders.FirstOrDefault(item => OrdersLineNum == item.U_LineNum);

    if(orders == null)
    {
        throw new NotFoundException("Orders", "Orders");
    }
    entity.RcmsLinks.Add();
    entity.RcmsLinks.SetCurrentLine(entity.RcmsLinks.Count - 1);
    serializer.FillNew(entity.RcmsLinks, model);
    this.Update(entity);
    return this.Ok(serializer.ToModel(entity.RcmsLinks));
}

/// <summary>
/// After the order check, the link is looked up by its own line number in the wizard-level
/// RcmsLinks bean, then overwritten from the model and the parent is saved.
/// </summary>
[HttpPut]
[ODataRoute("({Code})/Orders({OrdersLineNum})/RcmsLinks({RcmsLinksLineNum})")]
public IHttpActionResult PutManufacturingOrderWizardRcmsLinks([FromODataUri] string Code, [FromODataUri] int OrdersLineNum, [FromODataUri] int RcmsLinksLineNum, ManufacturingOrderWizardRcmsLinks model)
{
    var entity = GetObjectInstance(Code);
    var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardRcmsLinks)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardRcmsLinks, IManufacturingOrderWizardRcmsLinks>;
    var orders = entity.Orders.FirstOrDefault(item => OrdersLineNum == item.U_LineNum);
    if(orders == null)
    {
        throw new NotFoundException("Orders not found", "Orders not found");
    }
    var childBean = entity.RcmsLinks.FirstOrDefault(item => RcmsLinksLineNum == item.U_LineNum);
    if (childBean == null)
    {
        throw new NotFoundException("RcmsLinks not found", "RcmsLinks not found");
    }
    serializer.Update(childBean, model);
    this.Update(entity);
    return this.Ok(serializer.ToModel(childBean));
}

/// <summary>
/// Checks the order, finds the link row, merges the delta into a model read from that row, writes
/// it back and saves the parent.
/// </summary>
[HttpPatch]
[ODataRoute("({Code})/Orders({OrdersLineNum})/RcmsLinks({RcmsLinksLineNum})")]
public IHttpActionResult PatchManufacturingOrderWizardRcmsLinks([FromODataUri] string Code, [FromODataUri] int OrdersLineNum, [FromODataUri] int RcmsLinksLineNum, DeepDelta<ManufacturingOrderWizardRcmsLinks> model)
{
    var entity = GetObjectInstance(Code);
    var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardRcmsLinks)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardRcmsLinks, IManufacturingOrderWizardRcmsLinks>;
    var orders = entity.Orders.FirstOrDefault(item => OrdersLineNum == item.U_LineNum);
    if(orders == null)
    {
        throw new NotFoundException("Orders", "Orders");
    }

    var childBean = entity.RcmsLinks.FirstOrDefault(item => RcmsLinksLineNum == item.U_LineNum);
    if (childBean == null)
    {
        throw new NotFoundException("RcmsLinks", "RcmsLinks");
    }
    var rcmsLinksModel = serializer.ToModel(childBean);
    model.Patch(rcmsLinksModel);
    serializer.Update(childBean, rcmsLinksModel);
    this.Update(entity);
    return this.Ok(serializer.ToModel(childBean));
}

/// <summary>
/// Checks the order, then searches the master bean's Childs for a filled link row with the matching
/// line number and deletes it by CurrentPosition before saving.
/// </summary>
[HttpDelete]
[ODataRoute("({Code})/Orders({OrdersLineNum})/RcmsLinks({RcmsLinksLineNum})")]
public IHttpActionResult DeleteManufacturingOrderWizardRcmsLinks([FromODataUri] string Code, [FromODataUri] int OrdersLineNum, [FromODataUri] int RcmsLinksLineNum)
{
    var entity = GetObjectInstance(Code);

    var orders = entity.Orders.FirstOrDefault(item => OrdersLineNum == item.U_LineNum);
    if(orders == null)
    {
        throw new NotFoundException("Orders", "Orders");
    }

    var childBean = (entity.RcmsLinks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(bean => (bean as IManufacturingOrderWizardRcmsLinks).U_LineNum == RcmsLinksLineNum && (bean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
    if(childBean != null)
    {
        var currentPosition = (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
        entity.RcmsLinks.DelRowAtPos(currentPosition);
    }
    else
    {
        throw new NotFoundException("Orders", "Orders");
    }
    this.Update(entity);
    return this.Ok();
}
/// <summary>
/// Relations use the same in-memory read pattern; the route segment is Relations while the model
/// type is ManufacturingOrderWizardOrdersRelations.
/// </summary>
[HttpGet]
[ODataRoute("({Code})/Relations")]
[EnableQuery(MaxExpansionDepth = 10)]
public IQueryable<ManufacturingOrderWizardOrdersRelations> GetManufacturingOrderWizardOrdersRelations([FromODataUri] string Code)
{
IManufacturingOrderWizard _manufacturingorderwizard = GetObjectInstance(Code);
return (Serializer.ToModel(_manufacturingorderwizard)).Relations.AsQueryable();
}

/// <summary>
/// Returns the first relation row with the given U_LineNum as a SingleResult, or NotFoundException.
/// </summary>
[HttpGet]
[ODataRoute("({Code})/Relations({RelationsLineNum})")]
[EnableQuery(MaxExpansionDepth = 10)]
public SingleResult<ManufacturingOrderWizardOrdersRelations> GetManufacturingOrderWizardOrdersRelations([FromODataUri] string Code, [FromODataUri] int RelationsLineNum)
{
IManufacturingOrderWizard _manufacturingorderwizard = GetObjectInstance(Code);
var item = (Serializer.ToModel(_manufacturingorderwizard)).Relations.FirstOrDefault(line => RelationsLineNum == line.U_LineNum);
if (item == null)
{
throw new NotFoundException("Relations","Relations");
}
return SingleResult.Create(new System.Collections.Generic.List<ManufacturingOrderWizardOrdersRelations>(){item}.AsQueryable());
}

/// <summary>
/// Appends an empty relation row, makes the new last row current, fills it from the model and saves
/// the parent wizard.
/// </summary>
[HttpPost]
[ODataRoute("({Code})/Relations")]
public IHttpActionResult PostManufacturingOrderWizardOrdersRelations([FromODataUri] string Code, ManufacturingOrderWizardOrdersRelations model)
{
    var entity = GetObjectInstance(Code);
    var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardOrdersRelations)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardOrdersRelations, IManufacturingOrderWizardOrdersRelations>;
    entity.Relations.Add();
    entity.Relations.SetCurrentLine(entity.Relations.Count - 1);
    serializer.FillNew(entity.Relations, model);
    this.Update(entity);
    return this.Ok(serializer.ToModel(entity.Relations));
}

/// <summary>
/// Finds the relation row by U_LineNum, writes the model's values into it and saves the parent; a
/// missing line raises NotFoundException first.
/// </summary>
[HttpPut]
[ODataRoute("({Code})/Relations({RelationsLineNum})")]
public IHttpActionResult PutManufacturingOrderWizardOrdersRelations([FromODataUri] string Code, [FromODataUri] int RelationsLineNum, ManufacturingOrderWizardOrdersRelations model)
{
IManufacturingOrderWizard entity = GetObjectInstance(Code);
var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardOrdersRelations)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardOrdersRelations,IManufacturingOrderWizardOrdersRelations>;
var childBean = entity.Relations.FirstOrDefault(item => RelationsLineNum == item.U_LineNum);
if (childBean == null)
{
    throw new NotFoundException("Relations not found", "Relations not found");
}
serializer.Update(childBean, model);
this.Update(entity);
return this.Ok(serializer.ToModel(childBean));
}



/// <summary>
/// Merges the delta into a model read from the current relation row, so fields the client leaves
/// out keep their stored values, then writes back and saves.
/// </summary>
[HttpPatch]
[ODataRoute("({Code})/Relations({RelationsLineNum})")]
public IHttpActionResult PatchManufacturingOrderWizardOrdersRelations([FromODataUri] string Code, [FromODataUri] int RelationsLineNum, DeepDelta<ManufacturingOrderWizardOrdersRelations> model)
{
IManufacturingOrderWizard entity = GetObjectInstance(Code);
var serializer = GetService<CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.ISerializerHandler>().Get(typeof(IManufacturingOrderWizardOrdersRelations)) as Serializers.Serializers.ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardOrdersRelations,IManufacturingOrderWizardOrdersRelations>;
var childBean = entity.Relations.FirstOrDefault(item => RelationsLineNum == item.U_LineNum);
if (childBean == null)
{
    throw new NotFoundException("Relations","Relations");
}
var relationsModel = serializer.ToModel(childBean);
model.Patch(relationsModel);
serializer.Update(childBean, relationsModel);
this.Update(entity);
return this.Ok(serializer.ToModel(childBean));
}

/// <summary>
/// Deletes the first filled relation row with the matching line number by its position among the
/// child beans, then saves the parent wizard.
/// </summary>
[HttpDelete]
[ODataRoute("({Code})/Relations({RelationsLineNum})")]
public IHttpActionResult DeleteManufacturingOrderWizardOrdersRelations([FromODataUri] string Code, [FromODataUri] int RelationsLineNum)
{
    IManufacturingOrderWizard entity = GetObjectInstance(Code);
    var childBean = (entity.Relations as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(bean => (bean as IManufacturingOrderWizardOrdersRelations).U_LineNum == RelationsLineNum && (bean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
    if(childBean != null)
    {
        var currentPosition = (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
        entity.Relations.DelRowAtPos(currentPosition);
    }
    else
    {
        throw new NotFoundException("udo","udo");
    }
    this.Update(entity);
    return this.Ok();
}
}
}
