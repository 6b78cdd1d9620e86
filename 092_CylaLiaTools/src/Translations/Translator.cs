/*
 * Maps translation keys to text for one language, loading the files lazily on the first Translate
 * call. LoadLanguage reads the default file and then the customized file, so customized entries
 * overwrite default ones. It caches the resulting dictionary per language in a static map shared
 * by all instances. Later translators for a cached language reuse that dictionary and do not
 * reread the files.
 */
using OpenNETCF.IoC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CylaLia.Tools.Translations
{
    public sealed class Translator
    {
        private Dictionary<string, string> _translations;
        private static Dictionary<string, Dictionary<string, string>> _allTranslations = new Dictionary<string, Dictionary<string, string>>();       

        public string CurrentLanguage { get; set; }
        public string DefaultLanguageFile { get; set; }
        public string CustomizedLanguageFile { get; set; }
        public bool Loaded { get;private set; }

        /// <summary>
        /// Internal, so instances come from TranslatorFactory, which sets the language and file
        /// paths.
        /// </summary>
        [InjectionConstructor]
        internal Translator()
        {
        }

        public static string StaticCurrentLanguage = "en";

        /// <summary>
        /// Falls back to the key itself when the key is missing or maps to an empty value, so an
        /// unknown "Delivery" returns "Delivery".
        /// </summary>
        public string Translate(string key)
        {
            if (!Loaded)
                LoadLanguage();
            if (_translations.ContainsKey(key) && !string.IsNullOrEmpty(_translations[key]))
                return _translations[key];
            return key;
        }

        /// <summary>
        /// The cache is keyed by CurrentLanguage alone, so file paths set on a later translator for
        /// an already cached language are ignored.
        /// </summary>
        public void LoadLanguage()
        {
            _translations = new Dictionary<string, string>();
            Loaded = true;
            if (_allTranslations.ContainsKey(CurrentLanguage))
            {
                _translations = _allTranslations[CurrentLanguage];
                return;
            }
            LoadTranslationFile(DefaultLanguageFile);
            LoadTranslationFile(CustomizedLanguageFile);
            _allTranslations[CurrentLanguage] = _translations;
        }

        /// <summary>
        /// Reads UTF-8 lines of the form key=value. The whole line is trimmed, then only double
        /// quotes are stripped from each side, so spaces around '=' stay in the key and value:
        /// "Ok"="Okay" gives key Ok. Lines with no '=' or with more than one are skipped, and a
        /// repeated key keeps its last value.
        /// </summary>
        private void LoadTranslationFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return;
            if (!File.Exists(fileName)) return;
            var enc = System.Text.Encoding.UTF8;
            using (StreamReader sr = new StreamReader(fileName, enc))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    if (!string.IsNullOrEmpty(line))
                    {
                        string[] splitedLine = line.Trim().Split(new char[] { '=' });
                        if (splitedLine != null && splitedLine.Length == 2)
                            _translations[splitedLine[0].Trim(new char[] { '\"' })] = splitedLine[1].Trim(new char[] { '\"' });
                    }
                }
            }
        }
    }
}
