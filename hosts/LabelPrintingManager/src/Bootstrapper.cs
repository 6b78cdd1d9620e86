using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Windows;
using Microsoft.Practices.Prism.MefExtensions;

namespace CylaLia.LabelPrinting.Manager
{
    /// <summary>
    /// Prism's MEF bootstrapper for the manager: the shell from its assembly, Infrastructure, the modules
    /// (ModuleExport) and the services (095) from the manager's assemblies in the program's folder, each once.
    /// </summary>
    public class Bootstrapper : MefBootstrapper
    {
        protected override void ConfigureAggregateCatalog()
        {
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(Bootstrapper).Assembly));
            string folder = Path.GetDirectoryName(typeof(Bootstrapper).Assembly.Location);
            AggregateCatalog.Catalogs.Add(new DirectoryCatalog(folder, "CylaLia.LabelPrinting.Manager.*.dll"));
        }

        protected override DependencyObject CreateShell()
        {
            return Container.GetExportedValue<MainWindow>();
        }

        protected override void InitializeShell()
        {
            Application.Current.MainWindow = (Window)Shell;
            Application.Current.MainWindow.Show();
        }
    }
}
