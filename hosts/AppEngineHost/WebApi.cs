using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dependencies;
using System.Web.Http.Dispatcher;
using System.Web.Http.Filters;
using System.Web.Http.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Annotation;
using CylaLia.AppEngine.Base.Infrastructure.Configuration;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using StructureMap;
using AuthenticationManager = CylaLia.AppEngine.Base.Infrastructure.Security.AuthenticationManager;

namespace CylaLia.AppEngine.Host
{
    /// <summary>
    /// Web API's dependency resolver over StructureMap: each request gets a nested container (which also
    /// holds the request's Session, see BearerHandler).
    /// </summary>
    internal class StructureMapResolver : StructureMapScope, IDependencyResolver
    {
        public StructureMapResolver(IContainer container) : base(container)
        {
        }

        public IDependencyScope BeginScope() => new StructureMapScope(Container.GetNestedContainer());
    }

    internal class StructureMapScope : IDependencyScope
    {
        public StructureMapScope(IContainer container)
        {
            Container = container;
        }

        public IContainer Container { get; }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IContainer)) return Container;
            // Concrete types (controllers, jobs) are built; interfaces only when registered.
            return serviceType.IsAbstract || serviceType.IsInterface ? Container.TryGetInstance(serviceType) : Container.GetInstance(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType) => Container.GetAllInstances(serviceType).Cast<object>();

        public void Dispose() => Container.Dispose();
    }

    /// <summary>
    /// Creates controllers from the request's container, with the configuration of the controller's plug-in.
    /// </summary>
    internal class PluginControllerActivator : IHttpControllerActivator
    {
        private readonly List<LoadedPlugin> _plugins;

        public PluginControllerActivator(List<LoadedPlugin> plugins)
        {
            _plugins = plugins;
        }

        public IHttpController Create(HttpRequestMessage request, HttpControllerDescriptor descriptor, Type controllerType)
        {
            var container = ((StructureMapScope)request.GetDependencyScope()).Container;
            var plugin = _plugins.FirstOrDefault(p => p.Owns(controllerType));
            if (plugin != null)
                container.Inject(container.GetInstance<IPluginConfiguration>(plugin.Id));
            return (IHttpController)container.GetInstance(controllerType);
        }
    }

    /// <summary>
    /// Plug-ins hold same-named controllers in different namespaces (the Web API one and the OData one of an
    /// entity): the controllers are keyed by full name, and a name from a route is resolved within the plug-in
    /// of the OData route, OData controllers first.
    /// </summary>
    internal class AppEngineControllerSelector : DefaultHttpControllerSelector
    {
        private readonly HttpConfiguration _configuration;
        private readonly List<LoadedPlugin> _plugins;
        private readonly Lazy<Dictionary<string, HttpControllerDescriptor>> _controllers;

        public AppEngineControllerSelector(HttpConfiguration configuration, List<LoadedPlugin> plugins) : base(configuration)
        {
            _configuration = configuration;
            _plugins = plugins;
            _controllers = new Lazy<Dictionary<string, HttpControllerDescriptor>>(() =>
                configuration.Services.GetHttpControllerTypeResolver()
                    .GetControllerTypes(configuration.Services.GetAssembliesResolver())
                    .Distinct()
                    .ToDictionary(t => t.FullName, t => new HttpControllerDescriptor(configuration,
                        t.Name.Substring(0, t.Name.Length - ControllerSuffix.Length), t)));
        }

        public override IDictionary<string, HttpControllerDescriptor> GetControllerMapping() => _controllers.Value;

        public override HttpControllerDescriptor SelectController(HttpRequestMessage request)
        {
            var routeData = request.GetRouteData();
            if (routeData != null && routeData.GetSubRoutes() != null)
                return base.SelectController(request);

            var name = GetControllerName(request);
            var candidates = _controllers.Value.Values
                .Where(d => string.Equals(d.ControllerName, name, StringComparison.OrdinalIgnoreCase)).ToList();
            var routeName = request.ODataProperties().RouteName;
            var plugin = _plugins.FirstOrDefault(p => ODataRoutes.RouteName(p) == routeName);
            if (plugin != null)
                candidates = candidates.Where(d => plugin.Owns(d.ControllerType)).ToList();
            var selected = candidates.OrderBy(d => typeof(ODataController).IsAssignableFrom(d.ControllerType) ? 0 : 1).FirstOrDefault();
            if (selected == null)
                throw new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.NotFound, $"No controller {name}"));
            return selected;
        }
    }

    /// <summary>
    /// The plug-ins' routes: a controller of a plug-in answers under {routePrefix}/api/{controller name} (its
    /// [Route]s are relative); the base controllers' routes are inherited; [AppEngineExclude] controllers and, out
    /// of development mode, [AppEngineExcludeInProd] ones get none.
    /// </summary>
    internal class AppEngineDirectRouteProvider : DefaultDirectRouteProvider
    {
        private readonly List<LoadedPlugin> _plugins;

        public AppEngineDirectRouteProvider(List<LoadedPlugin> plugins)
        {
            _plugins = plugins;
        }

        public static bool InDevMode { get; set; }

        public override IReadOnlyList<RouteEntry> GetDirectRoutes(HttpControllerDescriptor controllerDescriptor,
            IReadOnlyList<HttpActionDescriptor> actionDescriptors, IInlineConstraintResolver constraintResolver)
        {
            var type = controllerDescriptor.ControllerType;
            if (typeof(ODataController).IsAssignableFrom(type)
                || type.IsDefined(typeof(AppEngineExcludeAttribute), true)
                || (!InDevMode && type.IsDefined(typeof(AppEngineExcludeInProdAttribute), true)))
                return new RouteEntry[0];
            return base.GetDirectRoutes(controllerDescriptor, actionDescriptors, constraintResolver);
        }

        protected override string GetRoutePrefix(HttpControllerDescriptor controllerDescriptor)
        {
            var plugin = _plugins.FirstOrDefault(p => p.Owns(controllerDescriptor.ControllerType));
            return plugin == null
                ? base.GetRoutePrefix(controllerDescriptor)
                : $"{plugin.RoutePrefix}/api/{controllerDescriptor.ControllerName}";
        }

        protected override IReadOnlyList<IDirectRouteFactory> GetControllerRouteFactories(HttpControllerDescriptor controllerDescriptor) =>
            controllerDescriptor.GetCustomAttributes<IDirectRouteFactory>(inherit: true);

        // Mono gives the attributes of a virtual action declared in a generic base controller twice (as
        // AppEngineCore2Controller's GetByKey): each route is taken once.
        protected override IReadOnlyList<IDirectRouteFactory> GetActionRouteFactories(HttpActionDescriptor actionDescriptor) =>
            actionDescriptor.GetCustomAttributes<IDirectRouteFactory>(inherit: true)
                .GroupBy(f => f is IHttpRouteInfoProvider r ? (object)(r.Template, r.Name, r.Order) : f).Select(g => g.First()).ToList();
    }

    /// <summary>
    /// Mono's WCF HTTP transport under System.Web.Http.SelfHost refuses the PATCH verb (the request never reaches Web
    /// API), so a client sends a PATCH as POST with "X-HTTP-Method-Override: PATCH", and it is routed as the PATCH.
    /// </summary>
    internal class MethodOverrideHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (request.Method == HttpMethod.Post && request.Headers.TryGetValues("X-HTTP-Method-Override", out var values)
                && string.Equals(values.FirstOrDefault(), "PATCH", StringComparison.OrdinalIgnoreCase))
                request.Method = new HttpMethod("PATCH");
            return base.SendAsync(request, cancellationToken);
        }
    }

    /// <summary>
    /// A PATCH's DeepDelta read from its JSON body, on the OData routes too: their OData formatters read only the
    /// model's own types.
    /// </summary>
    internal class DeepDeltaBinding : HttpParameterBinding
    {
        public DeepDeltaBinding(HttpParameterDescriptor descriptor) : base(descriptor) { }

        public override bool WillReadBody => true;

        public override Task ExecuteBindingAsync(System.Web.Http.Metadata.ModelMetadataProvider metadataProvider, HttpActionContext actionContext, CancellationToken cancellationToken) =>
            actionContext.Request.Content.ReadAsAsync(Descriptor.ParameterType, new[] { new System.Net.Http.Formatting.JsonMediaTypeFormatter() }, cancellationToken)
                .ContinueWith(read => SetValue(actionContext, read.Result), cancellationToken);
    }

    /// <summary>
    /// Signs the request in from its bearer token ("Bearer t", or the SAP client's "Authorization Bearer t"; without
    /// the header, the session cookie of api/Login/LoginToCompany): the
    /// session's kind of client becomes the role, its id is kept for GetSAPSessionId/GetAdminSessionId, and the
    /// Session goes into the request's container.
    /// </summary>
    internal class BearerHandler : DelegatingHandler
    {
        private readonly AuthenticationManager _authentication;

        public BearerHandler(AuthenticationManager authentication)
        {
            _authentication = authentication;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var header = request.Headers.Authorization;
            var value = header == null ? null : (header.Scheme + " " + header.Parameter).Trim();
            const string bearer = "Bearer ";
            var index = value?.IndexOf(bearer, StringComparison.OrdinalIgnoreCase) ?? -1;
            var session = index < 0 ? null : _authentication.GetSession(value.Substring(index + bearer.Length).Trim());
            if (session == null && header == null)
                session = _authentication.GetSession(request.Headers.GetCookies(LoginController.SessionCookie).FirstOrDefault()?[LoginController.SessionCookie]?.Value);
            if (session != null)
            {
                var identity = new ClaimsIdentity(new[]
                {
                    new Claim(ClaimTypes.Name, session.Id),
                    new Claim(ClaimTypes.Role, session.AppType.ToString())
                }, "Bearer");
                var principal = new ClaimsPrincipal(identity);
                Thread.CurrentPrincipal = principal;
                request.GetRequestContext().Principal = principal;
                request.Properties[session.AppType == AppType.Admin ? OwinContext.AdminSessionIdKey : OwinContext.SAPSessionIdKey] = session.Id;
                var container = ((StructureMapScope)request.GetDependencyScope()).Container;
                container.Inject(typeof(Session), session);
            }
            return base.SendAsync(request, cancellationToken);
        }
    }

    /// <summary>
    /// A NotFoundException answers 404, any other AppEngineException 400, each with the message translated into
    /// the session's language (the texts of the controller's plug-in first); a licence refusal (Core's
    /// NoLicenceException, e.g. a ProcessForce object for a company without its licence) answers 403 with its message;
    /// the DI API's "no matching records" (-2028, as GeneralService.GetByParams throws it for a key that is missing,
    /// where the controllers look for GetByKey's non-zero answer) answers 404 with its message.
    /// </summary>
    internal class AppEngineExceptionFilter : ExceptionFilterAttribute
    {
        private readonly AuthenticationManager _authentication;

        public AppEngineExceptionFilter(AuthenticationManager authentication)
        {
            _authentication = authentication;
        }

        public override void OnException(HttpActionExecutedContext context)
        {
            var refusal = context.Exception as CylaLia.Core.Licencing.NoLicenceException ?? context.Exception?.InnerException as CylaLia.Core.Licencing.NoLicenceException;
            if (refusal != null)
            {
                context.Response = Error(context.Request, HttpStatusCode.Forbidden, null, refusal.Message);
                return;
            }
            if (context.Exception is System.Runtime.InteropServices.COMException missing && missing.ErrorCode == -2028)
            {
                context.Response = Error(context.Request, HttpStatusCode.NotFound, null, missing.Message);
                return;
            }
            var exception = context.Exception as AppEngineException ?? context.Exception?.InnerException as AppEngineException;
            if (exception == null)
            {
                // Any other failure answers with its message, which the clients show (the service's own error text).
                context.Response = Error(context.Request, HttpStatusCode.InternalServerError, null, context.Exception?.Message);
                return;
            }
            var request = context.Request;
            var sessionId = request.GetOwinContext().GetSAPSessionId() ?? request.GetOwinContext().GetAdminSessionId();
            var language = _authentication.GetSession(sessionId)?.Language.ToString();
            var plugin = AppEngineHost.Current?.PluginOf(context.ActionContext.ControllerContext.ControllerDescriptor.ControllerType);
            var message = TranslationManager.GetTranslatedMessage(plugin?.Id, language, exception.MessageId, exception.Parameters);
            if (message == exception.MessageId && plugin != null || message.StartsWith(exception.MessageId + " - "))
                message = TranslationManager.GetTranslatedMessage(null, language, exception.MessageId, exception.Parameters);
            context.Response = Error(request, exception is NotFoundException ? HttpStatusCode.NotFound : HttpStatusCode.BadRequest,
                exception.MessageId, message);
        }

        /// <summary>An error answer in the shape the AppEngine's clients read: <c>{code, error: {message}}</c>.</summary>
        private static HttpResponseMessage Error(HttpRequestMessage request, HttpStatusCode status, string code, string message)
        {
            return request.CreateResponse(status, new { code = code ?? ((int)status).ToString(), error = new { message } }, new System.Net.Http.Formatting.JsonMediaTypeFormatter());
        }
    }
}
