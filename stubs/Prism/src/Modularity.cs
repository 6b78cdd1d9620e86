// Stand-in for Prism 5: Microsoft.Practices.Prism.Modularity.IModule and the MEF extensions (ModuleExportAttribute,
// MefBootstrapper, MefServiceLocatorAdapter and the exported region parts). The bootstrapper composes the catalog with
// MEF (the framework's), sets the service locator, creates the shell with its regions and initialises every exported
// module, as Prism's does.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}

namespace Microsoft.Practices.Prism.MefExtensions.Modularity
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ModuleExportAttribute : ExportAttribute
    {
        public ModuleExportAttribute(Type moduleType) : base(typeof(Microsoft.Practices.Prism.Modularity.IModule))
        {
            ModuleName = moduleType.Name;
            ModuleType = moduleType;
        }

        public string ModuleName { get; private set; }
        public Type ModuleType { get; private set; }
    }
}

namespace Microsoft.Practices.Prism.MefExtensions
{
    using CommonServiceLocator;
    using Microsoft.Practices.Prism.Modularity;

    /// <summary>
    /// Prism's MEF bootstrapper: the catalog (the program's, then Prism's own MEF parts), the container and the service
    /// locator over it, the shell given the region manager (so the regions its XAML declares are created), the modules.
    /// </summary>
    public abstract class MefBootstrapper
    {
        protected AggregateCatalog AggregateCatalog { get; set; }
        protected CompositionContainer Container { get; set; }
        protected DependencyObject Shell { get; set; }

        protected virtual AggregateCatalog CreateAggregateCatalog() => new AggregateCatalog();

        protected virtual void ConfigureAggregateCatalog() { }

        protected virtual CompositionContainer CreateContainer() => new CompositionContainer(AggregateCatalog, true);

        protected virtual void ConfigureContainer()
        {
            Container.ComposeExportedValue(AggregateCatalog);
            Container.ComposeExportedValue(Container);
        }

        protected virtual void ConfigureServiceLocator()
        {
            var locator = Container.GetExportedValue<IServiceLocator>();
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell() { }

        protected virtual void InitializeModules()
        {
            foreach (var module in Container.GetExportedValues<IModule>())
                module.Initialize();
        }

        public void Run() => Run(true);

        public void Run(bool runWithDefaultConfiguration)
        {
            AggregateCatalog = CreateAggregateCatalog();
            ConfigureAggregateCatalog();
            // Prism's default parts (event aggregator, region manager and navigation, service locator) where the
            // catalog holds none of its own.
            if (runWithDefaultConfiguration) AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(MefBootstrapper).Assembly));
            Container = CreateContainer();
            ConfigureContainer();
            ConfigureServiceLocator();
            Shell = CreateShell();
            if (Shell != null)
            {
                RegionManager.SetRegionManager(Shell, Container.GetExportedValue<IRegionManager>());
                RegionManager.UpdateRegions();
                InitializeShell();
            }
            InitializeModules();
        }
    }

    /// <summary>The service locator over the MEF container (views and services by contract name).</summary>
    [Export(typeof(IServiceLocator))]
    public class MefServiceLocatorAdapter : ServiceLocatorImplBase
    {
        private readonly CompositionContainer compositionContainer;

        [ImportingConstructor]
        public MefServiceLocatorAdapter(CompositionContainer compositionContainer) { this.compositionContainer = compositionContainer; }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            // More than one export throws (Single), which the base class reports as an ActivationException.
            var exports = compositionContainer.GetExports(serviceType, null, key).ToList();
            if (exports.Count > 0) return exports.Single().Value;
            throw new ActivationException("No export for " + (key ?? serviceType.FullName) + ".");
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType) =>
            compositionContainer.GetExports(serviceType, null, null).Select(e => e.Value).ToList();
    }
}

namespace Microsoft.Practices.Prism.MefExtensions.Regions
{
    using CommonServiceLocator;

    [Export(typeof(IRegionManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MefRegionManager : RegionManager
    {
    }

    [Export(typeof(IRegionViewRegistry))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MefRegionViewRegistry : RegionViewRegistry
    {
        [ImportingConstructor]
        public MefRegionViewRegistry(IServiceLocator serviceLocator) : base(serviceLocator) { }
    }

    [Export(typeof(IRegionNavigationService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MefRegionNavigationService : RegionNavigationService
    {
        [ImportingConstructor]
        public MefRegionNavigationService(IServiceLocator serviceLocator, IRegionNavigationContentLoader regionNavigationContentLoader, IRegionNavigationJournal journal)
            : base(serviceLocator, regionNavigationContentLoader, journal) { }
    }

    [Export(typeof(IRegionNavigationJournal))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MefRegionNavigationJournal : RegionNavigationJournal
    {
    }

    [Export(typeof(IRegionNavigationJournalEntry))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MefRegionNavigationJournalEntry : RegionNavigationJournalEntry
    {
    }

    [Export(typeof(IRegionNavigationContentLoader))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MefRegionNavigationContentLoader : RegionNavigationContentLoader
    {
        [ImportingConstructor]
        public MefRegionNavigationContentLoader(IServiceLocator serviceLocator) : base(serviceLocator) { }
    }
}
