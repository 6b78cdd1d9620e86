/*
 * Registers XML-backed language dictionaries for en-US and pl-PL at startup, then chooses the
 * active culture from the user's current UI culture. Only pl-PL selects Polish; every other
 * culture falls back to en-US. The chosen culture goes to the shared LanguageContext and to the
 * current thread before the base startup runs.
 */
using CylaLia.ServiceManager.Localization;
using System.Globalization;
using System.Threading;
using System.Windows;

namespace CylaLia.ServerManager.LicenseServerSettings
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            string path = @"../../../../CylaLia.ServiceManager.Localization/Languages/en-US.xml";
            string path2 = @"../../../../CylaLia.ServiceManager.Localization/Languages/pl-PL.xml";

            LanguageDictionary.RegisterDictionary(CultureInfo.GetCultureInfo("en-US"), new XmlLanguageDictionary("en-EN", true));
            LanguageDictionary.RegisterDictionary(CultureInfo.GetCultureInfo("pl-PL"), new XmlLanguageDictionary("pl-PL", true));

            // The name is compared exactly, so a neutral "pl" or any other culture takes the en-US
            // branch.
            string culture = System.Globalization.CultureInfo.CurrentUICulture.Name;


            if (culture == "pl-PL")
            {
                LanguageContext.Instance.Culture = CultureInfo.GetCultureInfo("pl-PL");
                // The thread's culture and UI culture are set to the same value, so formatting and
                // resource lookups match the translated text.
                Thread.CurrentThread.CurrentCulture = LanguageContext.Instance.Culture;
                Thread.CurrentThread.CurrentUICulture = LanguageContext.Instance.Culture;
            }
            else
            {

                LanguageContext.Instance.Culture = CultureInfo.GetCultureInfo("en-US");
                Thread.CurrentThread.CurrentCulture = LanguageContext.Instance.Culture;
                Thread.CurrentThread.CurrentUICulture = LanguageContext.Instance.Culture;
            }

            // The base call comes after the culture is set, so Startup event handlers see it.
            base.OnStartup(e);
        }

    }
}
