using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Http;
using Microsoft.AspNet.OData.Batch;
using Microsoft.AspNet.OData.Builder;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Routing.Conventions;
using StructureMap;

namespace CylaLia.AppEngine.Host
{
    /// <summary>
    /// A plug-in's OData service at {routePrefix}/odata: one entity set per OData controller (named as the
    /// controller, of the entity type of its base), then the plug-in's own additions (ODataBuilderDelegate).
    /// </summary>
    internal static class ODataRoutes
    {
        public static string RouteName(LoadedPlugin plugin) => "odata-" + plugin.Id;

        public static void Map(HttpConfiguration config, HttpServer server, LoadedPlugin plugin, IContainer container)
        {
            var controllers = plugin.Types.Where(t => !t.IsAbstract && EntityType(t) != null).ToList();
            // A plug-in without OData controllers gets no OData route.
            if (!controllers.Any()) return;

            var builder = new ODataConventionModelBuilder(config);
            foreach (var controller in controllers)
                builder.AddEntitySet(controller.Name.Substring(0, controller.Name.Length - "Controller".Length),
                    builder.AddEntityType(EntityType(controller)));
            foreach (var initializer in plugin.Initializers)
                initializer.ODataBuilderDelegate?.Invoke(builder);

            var routeName = RouteName(plugin);
            var conventions = ODataRoutingConventions.CreateDefault();
            // This convention is inserted first, so the plug-in's templates are tried before the
            // default conventions.
            conventions.Insert(0, new PluginAttributeRoutingConvention(routeName, config, plugin));
            // A plug-in with route prefix p is served at p/odata.
            config.MapODataServiceRoute(routeName, plugin.RoutePrefix + "/odata", builder.GetEdmModel(),
                new DefaultODataPathHandler(), conventions, new AppEngineBatchHandler(server, container.GetInstance<IBatchObjectHandler>()));
        }

        /// <summary>The T of AppEngineODataController&lt;T&gt; that the controller derives from.</summary>
        private static Type EntityType(Type controller)
        {
            for (var type = controller.BaseType; type != null; type = type.BaseType)
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(AppEngineODataController<>))
                    return type.GetGenericArguments()[0];
            return null;
        }

        /// <summary>[ODataRoute] templates of the plug-in's own controllers only (they are checked against its model).</summary>
        private class PluginAttributeRoutingConvention : AttributeRoutingConvention
        {
            private readonly LoadedPlugin _plugin;

            public PluginAttributeRoutingConvention(string routeName, HttpConfiguration configuration, LoadedPlugin plugin)
                : base(routeName, configuration)
            {
                _plugin = plugin;
            }

            public override bool ShouldMapController(HttpControllerDescriptor controller) =>
                _plugin.Owns(controller.ControllerType) && EntityType(controller.ControllerType) != null;
        }

        /// <summary>
        /// $batch: the writes a change set defers (IBatchObjectHandler) run when the change set's requests have run.
        /// </summary>
        private class AppEngineBatchHandler : DefaultODataBatchHandler
        {
            private readonly IBatchObjectHandler _objects;

            public AppEngineBatchHandler(HttpServer server, IBatchObjectHandler objects) : base(server)
            {
                _objects = objects;
            }

            public override async Task<IList<ODataBatchResponseItem>> ExecuteRequestMessagesAsync(
                IEnumerable<ODataBatchRequestItem> requests, CancellationToken cancellationToken)
            {
                var responses = new List<ODataBatchResponseItem>();
                foreach (var request in requests)
                {
                    // Items run one at a time, in order. A change set's deferred writes run right
                    // after its response, before the next item.
                    responses.Add(await request.SendRequestAsync(Invoker, cancellationToken));
                    var first = (request as ChangeSetRequestItem)?.Requests.FirstOrDefault();
                    var batchId = first?.GetODataBatchId();
                    var changeSetId = first?.GetODataChangeSetId();
                    // Only change set items carry both ids; a plain operation skips the deferred
                    // step.
                    if (batchId == null || changeSetId == null) continue;
                    try
                    {
                        _objects.ExecuteOperations(batchId.Value, changeSetId.Value);
                    }
                    finally
                    {
                        // The change set is cleared even when its writes throw, and the exception
                        // then ends the batch.
                        _objects.ClearChangeSet(batchId.Value, changeSetId.Value);
                    }
                }
                return responses;
            }
        }
    }
}
