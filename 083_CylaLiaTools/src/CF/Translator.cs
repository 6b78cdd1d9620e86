using CylaLia.Tools.Desktop;
using OpenNETCF.IoC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CylaLia.Tools.CF
{
    /// <summary>
    /// Client-side translator: texts of the language the server reports for the user
    /// (WMSSettings.TwoLetterISOLanguageName), else the uiLanguage setting, else English, read from
    /// Translations\&lt;language&gt;.translations beside the program in the server's "key"="text" form.
    /// A key without a translation is returned as it is. ResetTranslator drops the loaded texts so
    /// the next use reads the language again (after a login or a settings reload).
    /// </summary>
    public sealed class Translator
    {
        private static Translator _current;
        private static readonly object _sync = new object();
        private readonly Dictionary<string, string> _translations = new Dictionary<string, string>();

        private Translator(string language)
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Translations", language + ".translations");
            if (!File.Exists(file))
                return;
            foreach (var line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] parts = line.Trim().Split('=');
                if (parts.Length == 2)
                    _translations[parts[0].Trim('"')] = parts[1].Trim('"');
            }
        }

        public static Translator CurrentTranslator
        {
            get
            {
                lock (_sync)
                {
                    if (_current == null)
                        _current = new Translator(CurrentLanguage());
                    return _current;
                }
            }
        }

        public static void ResetTranslator()
        {
            lock (_sync)
                _current = null;
        }

        public string Translate(string key)
        {
            string text;
            if (key != null && _translations.TryGetValue(key, out text) && !string.IsNullOrEmpty(text))
                return text;
            return key;
        }

        private static string CurrentLanguage()
        {
            var settings = RootWorkItem.Services.Get<WMSSettings>();
            if (settings != null && !string.IsNullOrEmpty(settings.TwoLetterISOLanguageName))
                return settings.TwoLetterISOLanguageName;
            string configured = Utils.GetConfigAppSettingsValue(WMSConstants.UILanguage);
            return string.IsNullOrEmpty(configured) ? "en" : configured;
        }
    }
}
