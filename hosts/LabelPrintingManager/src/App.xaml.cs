using System.Windows;

namespace CylaLia.LabelPrinting.Manager
{
    /// <summary>
    /// The manager's application: the bootstrapper builds the MEF container, shows the shell and
    /// initialises the modules.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new Bootstrapper().Run();
        }
    }
}
