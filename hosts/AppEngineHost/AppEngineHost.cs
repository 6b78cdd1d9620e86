using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Web.Http.SelfHost;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Configuration;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Http;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.Core2.Connection;
using CylaLia.SAP;
using Microsoft.AspNet.OData.Extensions;
using NLog;
using StructureMap;

namespace CylaLia.AppEngine.Host
{
    /// <summary>
    /// A plug-in as the host loaded it: its manifest entry, its types and its initializers.
    /// </summary>
    internal class LoadedPlugin
    {
        public IPlugin Plugin;
        public List<Type> Types;
        public List<PluginInitializer> Initializers;

        public string Id => Plugin.Id;
        public string RoutePrefix => Plugin.RoutePrefix;
        public bool Owns(Type type) => Types.Contains(type);
    }

    /// <summary>
    /// The running AppEngine: the plug-ins, the container, the Web API/OData server, the sessions and the jobs.
    /// </summary>
    public sealed class AppEngineHost : IDisposable
    {
        private static readonly Logger Log = LogManager.GetLogger("AppEngine");

        internal Container Container { get; private set; }
        internal List<LoadedPlugin> Plugins { get; private set; }
        internal AuthenticationManager Authentication { get; private set; }
        internal Companies Companies { get; private set; }
        internal JobScheduler Jobs { get; private set; }
        internal AppEngineConfiguration Configuration { get; private set; }
        private HttpSelfHostServer _server;
        private Timer _expiry;

        public IEnumerable<string> PluginIds => Plugins.Select(p => p.Id);

        /// <summary>The id of a company, as api/Common/GetCompanyId gives it (the key of its job switches).</summary>
        public static string CompanyId(string sldServer, string server, string companyDB) => Companies.GetCompanyId(sldServer, server, companyDB);

        /// <summary>The running host (the core controllers reach it here).</summary>
        internal static AppEngineHost Current { get; private set; }

        public static AppEngineHost Start(HostSettings settings)
        {
            var host = new AppEngineHost();
            // Current is set before Run, so whatever Run starts that reads Current finds this
            // host. It stays set if Run throws.
            Current = host;
            host.Run(settings);
            return host;
        }

        private void Run(HostSettings settings)
        {
            // The company stand-in's DI API and Core2's transactions, as an add-on connects.
            CylaLiaBaseLayer.Loader = new SAPDIAPILoader();
            // The loader and the transaction invoker are set before anything opens a company
            // connection.
            TransactionManager.SetTransactionIvoker(new TransactionInvoker());
            CoreConnections.Initialize();
            // Only a given folder overrides the JsonConfiguration default.
            if (settings.ConfigurationFolder != null) JsonConfiguration.Folder = settings.ConfigurationFolder;

            var configurationFactory = new ConfigurationFactory();
            var store = new PluginStore(settings.PluginsFolder ?? SystemConfiguration.PluginDataFolder);
            var companyInitializers = new PluginCompanyInitializerFactory();
            Authentication = new AuthenticationManager(companyInitializers) { SessionLifetime = settings.SessionLifetime };
            var serializers = new SerializerHandler();

            // The container exists before the plug-ins load, because Load adds each plug-in's
            // registries to it.
            Container = new Container(c =>
            {
                c.For<Logger>().Use(ctx => LogManager.GetLogger("AppEngine"));
                c.For<IPluginCompanyInitializerFactory>().Use(companyInitializers);
                c.For<IAuthenticationManager>().Use(Authentication);
                c.For<ISerializerHandler>().Use(serializers);
                c.For<IBatchObjectHandler>().Use(new BatchObjectHandler());
                c.For<IPluginStore>().Use(store);
            });

            // ToList loads every plug-in now, in store order. Later registries are added on top of
            // earlier ones.
            Plugins = store.Get().Select(plugin => Load(plugin, configurationFactory, serializers, companyInitializers)).ToList();

            // The configuration is read after every plug-in has loaded its settings collections.
            Configuration = (AppEngineConfiguration)configurationFactory.GetConfigurationManager<IAppEngineConfiguration>();
            Container.Configure(c =>
            {
                c.For<IAppEngineConfiguration>().Use(Configuration);
                c.For<IConfigurationManager>().Use(Configuration);
                foreach (var plugin in Plugins)
                    c.For<IPluginConfiguration>().Add(ctx => configurationFactory.GetConfigurationManager<IPluginConfiguration>(plugin.Id, true, true)).Named(plugin.Id);
            });

            // These come after Plugins and Configuration, because the scheduler's constructor
            // already reads the plug-ins.
            Companies = new Companies(this);
            Jobs = new JobScheduler(this, settings.EventBusAddress);

            var config = new HttpSelfHostConfiguration(settings.Address) { MaxConcurrentRequests = Environment.ProcessorCount };
            ThreadPool.GetMinThreads(out int workers, out int ports);
            // The pool minimum is raised by the request limit so that many requests can block
            // without waiting for the pool to grow. For example, 8 cores with a minimum of 8
            // workers gives 16.
            ThreadPool.SetMinThreads(workers + config.MaxConcurrentRequests, ports);
            config.DependencyResolver = new StructureMapResolver(Container);
            config.Services.Replace(typeof(IHttpControllerSelector), new AppEngineControllerSelector(config, Plugins));
            config.Services.Replace(typeof(IHttpControllerActivator), new PluginControllerActivator(Plugins));
            config.MessageHandlers.Add(new MethodOverrideHandler());
            // This rule is inserted first, so DeepDelta<> parameters get this binding ahead of the
            // default rules. Any other parameter gets null and falls through.
            config.ParameterBindingRules.Insert(0, p => p.ParameterType.IsGenericType && p.ParameterType.GetGenericTypeDefinition() == typeof(DeepDelta<>) ? new DeepDeltaBinding(p) : null);
            // Handlers run in the order they are added, so the method override is applied before
            // the bearer check.
            config.MessageHandlers.Add(new BearerHandler(Authentication));
            config.Filters.Add(new AppEngineExceptionFilter(Authentication));
            config.MapHttpAttributeRoutes(new AppEngineDirectRouteProvider(Plugins));
            // MaxTop(null) leaves $top without a limit.
            config.Count().Filter().OrderBy().Expand().Select().MaxTop(null);

            _server = new HttpSelfHostServer(config);
            // The OData routes are mapped only once the server exists, because each batch handler
            // takes the server.
            foreach (var plugin in Plugins)
                ODataRoutes.Map(config, _server, plugin, Container);
            Hosts.SelfHostOpen.Open(_server);

            // The first check runs one minute after start, then every minute.
            _expiry = new Timer(_ => Authentication.LogOutexpirySessions(), null, TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1));
            // Jobs start last, once the server is open.
            Jobs.Start();
        }

        /// <summary>
        /// Runs the plug-in's initializers (BeforeInitialize, translations under its id), adds its registries,
        /// registers its serializers and loads its settings collections.
        /// </summary>
        private LoadedPlugin Load(IPlugin plugin, ConfigurationFactory configurationFactory, SerializerHandler serializers,
            PluginCompanyInitializerFactory companyInitializers)
        {
            var assemblies = ((IPluginRuntimeConfig)plugin);
            // Only assemblies already in the AppDomain whose full name the plug-in lists count.
            // Distinct drops a type that is seen twice.
            var types = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => assemblies.ContainsAssemblyFullName(a.FullName))
                .SelectMany(a => a.GetTypesIgnoreExcaptions()).Distinct().ToList();
            var loaded = new LoadedPlugin { Plugin = plugin, Types = types, Initializers = new List<PluginInitializer>() };

            foreach (var type in types.Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(PluginInitializer))))
            {
                var initializer = (PluginInitializer)Activator.CreateInstance(type);
                // BeforeInitialize runs before the initializer's translation streams are asked
                // for.
                initializer.BeforeInitialize();
                foreach (var translations in initializer.TranslationStreamDelegate ?? new TranslationStreamDelegate[0])
                {
                    // A null delegate and a delegate that returns null both only log a warning.
                    var stream = translations?.Invoke();
                    if (stream != null)
                        TranslationManager.LoadMessageTranslations(() => stream, plugin.Id);
                    else
                        Log.Warn($"Plug-in {plugin.Id}: a translation resource of {type.Name} is missing");
                }
                loaded.Initializers.Add(initializer);
            }

            // Registries without a parameterless constructor are skipped without a message.
            foreach (var type in types.Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(Registry)) && t.GetConstructor(Type.EmptyTypes) != null))
                Container.Configure(c => c.AddRegistry((Registry)Activator.CreateInstance(type)));

            // Open generic serializers cannot be created, so only closed ones are registered.
            foreach (var type in types.Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && IsSerializer(t)))
                serializers.Register(type);

            // Settings are loaded once for each assembly that holds any of the plug-in's types.
            foreach (var assembly in types.Select(t => t.Assembly).Distinct())
                configurationFactory.LoadSettingCollection(assembly, plugin.Id);

            // The company of an API the plug-in uses (a static class with CreateCompany(), as ProcessForce's
            // ProcessForceCompanyInitializator): Session.GetCompany<T>() of its company type creates and connects it.
            var company = types.Select(t => t.Assembly).Distinct().SelectMany(a => a.GetReferencedAssemblies())
                .Select(name => LoadOrNull(plugin.Directory, name)).Where(a => a != null).SelectMany(a => a.GetTypesIgnoreExcaptions())
                .Where(t => t.IsAbstract && t.IsSealed)
                .Select(t => Tuple.Create(t.GetMethod("CreateCompany", Type.EmptyTypes)?.ReturnType, t))
                .FirstOrDefault(i => i.Item1 != null && i.Item1.IsInterface);
            // The first static class, in reference order, whose parameterless CreateCompany
            // returns an interface is taken. A plug-in with none registers no company initializer.
            if (company != null)
                companyInitializers.RegisterCompanyInitializer(plugin.Id, company);

            Log.Info($"Plug-in {plugin.Id} loaded from {plugin.Directory}");
            return loaded;
        }

        /// <summary>A referenced assembly: as the host has it, else from the plug-in's folder.</summary>
        private static System.Reflection.Assembly LoadOrNull(string directory, System.Reflection.AssemblyName name)
        {
            // Loading by name comes first; the plug-in folder is tried only when that fails. Any
            // load error gives null, and that reference is then skipped.
            try { return System.Reflection.Assembly.Load(name); }
            catch (Exception) { }
            var file = Path.Combine(directory, name.Name + ".dll");
            try { return File.Exists(file) ? System.Reflection.Assembly.LoadFrom(file) : null; }
            catch (Exception) { return null; }
        }

        private static bool IsSerializer(Type type)
        {
            // The whole base chain is walked, so a serializer that derives from
            // EntitySerializer<,> through other classes counts too.
            for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
                if (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(EntitySerializer<,>))
                    return true;
            return false;
        }

        /// <summary>
        /// This is null for a type that no plug-in lists.
        /// </summary>
        internal LoadedPlugin PluginOf(Type type) => Plugins.FirstOrDefault(p => p.Owns(type));

        /// <summary>
        /// The first sign-in to a company runs the setup of each plug-in activated for it: CheckUpdate with the
        /// version installed last, then Update, whose version is kept (appengine.json, Setup-company-plug-in).
        /// </summary>
        internal void RunSetups(string companyId, Session session)
        {
            foreach (var plugin in Plugins.Where(p => p.Plugin.IsCompanyActivated(companyId)))
            foreach (var type in plugin.Types.Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(PluginSetup))))
            {
                // For company X and plug-in P the key is Setup-X-P. All setup types of a plug-in
                // share it, so each one reads the version the one before it stored.
                var key = $"Setup-{companyId}-{plugin.Id}";
                var setup = (PluginSetup)Activator.CreateInstance(type);
                // No key means never installed (null). A stored text that is not a version makes
                // Version.Parse throw, and the remaining setups do not run.
                var installed = Configuration.Contains(key) ? Version.Parse(Configuration.Get<string>(key)) : null;
                if (!setup.CheckUpdate(installed)) continue;
                var version = setup.Update(session.Token);
                // A null version leaves the stored one unchanged, so the next CheckUpdate sees the
                // old version again.
                if (version != null) Configuration.Set(key, version.ToString());
                Log.Info($"Plug-in {plugin.Id} set up in company {companyId}: {version}");
            }
        }

        public void Dispose()
        {
            // The timer and the jobs stop before the server closes. CloseAsync is waited on, so
            // Dispose returns only after the listener has closed.
            _expiry?.Dispose();
            Jobs?.Dispose();
            _server?.CloseAsync().Wait();
            _server?.Dispose();
            // Current is cleared only if it is still this host, so disposing an older host leaves
            // a newer one in place.
            if (Current == this) Current = null;
        }
    }
}
