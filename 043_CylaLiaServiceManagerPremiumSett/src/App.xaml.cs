/*
 * Registers English and Polish XML language dictionaries at startup. It then picks Polish only
 * when the user's UI culture is exactly pl-PL, and English otherwise. The choice is stored in the
 * shared language context and applied to the startup thread's culture and UI culture before normal
 * WPF startup continues.
 */
using CylaLia.ServiceManager.Localization;
using System.Globalization;
using System.Threading;
using System.Windows;

namespace CylaLia.ServiceManager.PremiumSettings
{
    /// <summary>
    /// Logika interakcji dla klasy App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            LanguageDictionary.RegisterDictionary(CultureInfo.GetCultureInfo("en-US"), new XmlLanguageDictionary("en-EN", true));
            LanguageDictionary.RegisterDictionary(CultureInfo.GetCultureInfo("pl-PL"), new XmlLanguageDictionary("pl-PL", true));
            string culture = CultureInfo.CurrentUICulture.Name;
            // This is an exact name match, so a neutral "pl" or any other regional culture falls
            // through to English.
            if (culture == "pl-PL")
            {
                LanguageContext.Instance.Culture = CultureInfo.GetCultureInfo("pl-PL");

                Thread.CurrentThread.CurrentCulture = LanguageContext.Instance.Culture;
                Thread.CurrentThread.CurrentUICulture = LanguageContext.Instance.Culture;
            }
            else
            {
                LanguageContext.Instance.Culture = CultureInfo.GetCultureInfo("en-US");
                Thread.CurrentThread.CurrentCulture = LanguageContext.Instance.Culture;
                Thread.CurrentThread.CurrentUICulture = LanguageContext.Instance.Culture;
            }
            // The base call runs last, so handlers of the Startup event it raises already see the
            // chosen culture.
            base.OnStartup(e);
        }
    }
}
