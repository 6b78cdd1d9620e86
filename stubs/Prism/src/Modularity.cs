// Compile-only stand-in for Prism 5: Microsoft.Practices.Prism.Modularity.IModule and the MEF extensions
// (ModuleExportAttribute, MefBootstrapper). The bootstrapper composes the catalog with MEF (the framework's),
// creates and initialises the shell and then every exported module, as Prism's does.
using System;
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
    using Microsoft.Practices.Prism.Modularity;

    public abstract class MefBootstrapper
    {
        public AggregateCatalog AggregateCatalog { get; protected set; }
        public CompositionContainer Container { get; protected set; }
        public DependencyObject Shell { get; protected set; }

        protected virtual void ConfigureAggregateCatalog() { }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell() { }

        protected virtual void InitializeModules()
        {
            foreach (var module in Container.GetExportedValues<IModule>())
                module.Initialize();
        }

        public void Run()
        {
            AggregateCatalog = new AggregateCatalog();
            AggregateCatalog.Catalogs.Add(new TypeCatalog(typeof(EventAggregator), typeof(RegionManager)));
            ConfigureAggregateCatalog();
            Container = new CompositionContainer(AggregateCatalog, true);
            Container.ComposeExportedValue(Container);
            Shell = CreateShell();
            if (Shell != null)
            {
                InitializeShell();
            }
            InitializeModules();
        }
    }
}
