using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.Modularity;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.Tests
{
    /// <summary>
    /// The manager's catalog as its Bootstrapper builds it from the program's folder (this test's bin, beside which the
    /// manager and its modules are copied), cut to the types that load under Mono (the WPF views and the shell do not),
    /// with Prism's MEF parts added as Run adds them: each contract has one export (the modules' IModule one per
    /// module), and MEF composes each module view model, the printers' (one ILicenseService import) among them.
    /// </summary>
    public class BootstrapperCatalogTests
    {
        [Fact]
        public void BootstrapperCatalog_ExportsEachPartOnce_AndComposesTheViewModels()
        {
            var catalogs = new CatalogOf().Build().Catalogs.Select(c => Loadable(c is DirectoryCatalog d
                ? d.LoadedFiles.Select(f => Assembly.Load(AssemblyName.GetAssemblyName(f)))
                : new[] { ((AssemblyCatalog)c).Assembly })).ToList();

            var exports = catalogs.SelectMany(c => c.Parts).SelectMany(p => p.ExportDefinitions.Select(e => new { e.ContractName, Part = PartType(p) }));
            string module = AttributedModelServices.GetContractName(typeof(IModule));
            Assert.Empty(exports.GroupBy(e => e.ContractName == module ? module + " " + e.Part : e.ContractName).Where(g => g.Count() > 1).Select(g => g.Key));

            var container = new CompositionContainer(new AggregateCatalog(catalogs.Concat(new[] { Loadable(new[] { typeof(MefBootstrapper).Assembly }) })));
            var viewModels = catalogs.SelectMany(c => c.Parts).Select(PartType).Where(t => t.Namespace.EndsWith(".ViewModels")).ToList();
            Assert.Contains(viewModels, t => t.Name == "PrintersViewModel");
            Assert.Empty(viewModels.Where(t => container.GetExports(t, null, null).Count() != 1));
        }

        private static Type PartType(ComposablePartDefinition part) => ReflectionModelServices.GetPartType(part).Value;

        // The parts of the assemblies' types whose definitions MEF can read under Mono.
        private static TypeCatalog Loadable(IEnumerable<Assembly> assemblies) =>
            new TypeCatalog(assemblies.SelectMany(a =>
            {
                try { return a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
            }).Where(t =>
            {
                try { var d = AttributedModelServices.CreatePartDefinition(t, null); d.ExportDefinitions.ToList(); d.ImportDefinitions.ToList(); return true; }
                catch (Exception) { return false; }
            }));

        private class CatalogOf : Bootstrapper
        {
            public AggregateCatalog Build()
            {
                AggregateCatalog = CreateAggregateCatalog();
                ConfigureAggregateCatalog();
                return AggregateCatalog;
            }
        }
    }
}
