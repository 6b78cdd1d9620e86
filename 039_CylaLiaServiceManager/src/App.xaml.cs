using System.Globalization;
using System.Windows;
using CylaLia.ServiceManager.Localization;

namespace CylaLia.ServiceManager
{
    /// <summary>
    /// Starts the service manager's MainWindow (StartupUri in App.xaml), with the texts its messages
    /// read (registered as the settings programs register them).
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            LanguageDictionary.RegisterDictionary(CultureInfo.GetCultureInfo("en-US"), new XmlLanguageDictionary("en-EN", true));
            LanguageDictionary.RegisterDictionary(CultureInfo.GetCultureInfo("pl-PL"), new XmlLanguageDictionary("pl-PL", true));
            base.OnStartup(e);
        }
    }
}
