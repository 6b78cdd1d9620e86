using System.Windows;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;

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
            // The screens' messages (Lang.GetMessageById): the profile's language file, else Languages/enUS.xml.
            SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
            new Bootstrapper().Run();
        }
    }
}
