using System.Collections.Generic;
using System.Globalization;

namespace CylaLia.ServiceManager.Localization
{
    /// <summary>
    /// The texts of one language, found by element id (uid) and property name (vid), e.g.
    /// ("CTServMan_Restarting", "Content"). The settings programs register one dictionary per
    /// culture at start-up; Current is the one of LanguageContext.Instance.Culture.
    /// </summary>
    public abstract class LanguageDictionary
    {
        private static readonly Dictionary<string, LanguageDictionary> registered = new Dictionary<string, LanguageDictionary>();

        public static void RegisterDictionary(CultureInfo culture, LanguageDictionary dictionary)
        {
            lock (registered)
                registered[culture.Name] = dictionary;
        }

        private static LanguageDictionary GetDictionary(CultureInfo culture)
        {
            LanguageDictionary dictionary;
            lock (registered)
                registered.TryGetValue(culture.Name, out dictionary);
            return dictionary;
        }

        /// <summary>
        /// The dictionary of the context culture, else of en-US; a dictionary with no texts when
        /// nothing was registered, so callers get null rather than an exception.
        /// </summary>
        public static LanguageDictionary Current
        {
            get
            {
                return GetDictionary(LanguageContext.Instance.Culture)
                    ?? GetDictionary(CultureInfo.GetCultureInfo("en-US"))
                    ?? XmlLanguageDictionary.Empty;
            }
        }

        /// <summary>
        /// The text stored for uid/vid (the callers ask for string); null when there is none.
        /// </summary>
        public T Translate<T>(string uid, string vid)
        {
            return (T)GetValue(uid, vid);
        }

        protected abstract object GetValue(string uid, string vid);
    }
}
