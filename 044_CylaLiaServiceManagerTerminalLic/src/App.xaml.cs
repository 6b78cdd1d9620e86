/*
 * Registers XML language dictionaries for English and Polish, then picks the UI language once at
 * startup. Polish is chosen only when the current UI culture name is exactly pl-PL, and English is
 * used for every other culture.
 */
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using CylaLia.ServiceManager.Localization;

namespace CylaLia.ServiceManager.TerminalLicensing
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            Localization.LanguageDictionary.RegisterDictionary(System.Globalization.CultureInfo.GetCultureInfo("en-US"), new Localization.XmlLanguageDictionary("en-EN", true));
            Localization.LanguageDictionary.RegisterDictionary(System.Globalization.CultureInfo.GetCultureInfo("pl-PL"), new Localization.XmlLanguageDictionary("pl-PL", true));
            // The match is exact, so a culture such as plain pl, with no region, falls to English.
            string cultureName = System.Globalization.CultureInfo.CurrentUICulture.Name;
            if (cultureName == "pl-PL")
            {
                Localization.LanguageContext.Instance.Culture = System.Globalization.CultureInfo.GetCultureInfo("pl-PL");
                // Both the culture and the UI culture of the startup thread follow the chosen
                // language, so number and date formatting change together with the translated
                // text.
                Thread.CurrentThread.CurrentCulture = Localization.LanguageContext.Instance.Culture;
                Thread.CurrentThread.CurrentUICulture = Localization.LanguageContext.Instance.Culture;
            }
            else
            {
                Localization.LanguageContext.Instance.Culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                Thread.CurrentThread.CurrentCulture = Localization.LanguageContext.Instance.Culture;
                Thread.CurrentThread.CurrentUICulture = Localization.LanguageContext.Instance.Culture;
            }

            // Called last so that the startup window is built after the language is set.
            base.OnStartup(e);
        }
    }
}
