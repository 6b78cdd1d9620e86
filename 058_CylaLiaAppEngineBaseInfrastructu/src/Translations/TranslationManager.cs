/*
 * Keeps a process-wide store of translated message texts keyed by component, language and message
 * id. The store is filled from XML files or streams and read back either as single formatted
 * messages or as a key=value block for one language. Every load overload ends in the private
 * stream loader, which deserializes a MessageTranslationModel and adds or overwrites each
 * translation, so a later load replaces texts for the same triple. Lookups fall back from the
 * requested language to the "Default" language and then to the bare message id. A fixed table
 * links ISO culture codes to BoSuppLangs enum names, which the i18n export uses as language keys.
 */
using CylaLia.AppEngine.Base.Infrastructure.Tools;
using CylaLia.BaseLayer.DI;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace CylaLia.AppEngine.Base.Infrastructure.Translations
{
    public class TranslationManager
    {
        /// <summary>
        /// Keyed as component id, then language, then message id, giving the message text; reads
        /// treat a null or blank component as the core component "_Core".
        /// </summary>
        private static readonly MultiKeyDictionary<string, string, string, string> Messages;

        /// <summary>
        /// Language key used when no language is given or the requested language lacks a message,
        /// so translation files must use this exact lang value for fallback texts.
        /// </summary>
        public static readonly string DefaultLanguageIdentifier = "Default";
        private static readonly string CoreComponentIdentifier = "_Core";

        /// <summary>
        /// Keys are ISO culture codes compared case-sensitively, so "en-us" is not found;
        /// SAPLanguage holds the BoSuppLangs enum name, and both "en" and "en-US" map to
        /// ln_English.
        /// </summary>
        private static Dictionary<string, SapLanguage> _isoLanguages = new Dictionary<string, SapLanguage>()
        {
            {"ar",new SapLanguage(){Language="Arabic",Name="العربية",ISO="ar",SAPLanguage=BoSuppLangs.ln_Arabic.ToString()}},
            {"zh-Hans",new SapLanguage(){Language="Chinese",Name="古文",ISO="zh-Hans",SAPLanguage=BoSuppLangs.ln_Chinese.ToString()}},
            {"zh-TW",new SapLanguage(){Language="Chinese Traditional",Name="正體字/繁體字",ISO="zh-TW",SAPLanguage=BoSuppLangs.ln_Chinese_Tradit.ToString()}},
            {"cs",new SapLanguage(){Language="Czech",Name="Český",ISO="cs",SAPLanguage=BoSuppLangs.ln_Czech.ToString()}},
            {"da",new SapLanguage(){Language="Danish",Name="Dansk",ISO="da",SAPLanguage=BoSuppLangs.ln_Danish.ToString()}},
            {"nl",new SapLanguage(){Language="Dutch",Name="Nederlands",ISO="nl",SAPLanguage=BoSuppLangs.ln_Dutch.ToString()}},
            {"en",new SapLanguage(){Language="English",Name="English",ISO="en",SAPLanguage=BoSuppLangs.ln_English.ToString()}},
            {"en-GB",new SapLanguage(){Language="English (GB)",Name="English (GB)",ISO="en-GB",SAPLanguage=BoSuppLangs.ln_English_Gb.ToString()}},
            {"cy",new SapLanguage(){Language="Welsh",Name="Welsh",ISO="cy",SAPLanguage=BoSuppLangs.ln_English_Cy.ToString()}},
            {"en-US",new SapLanguage(){Language="English (US)",Name="English (US)",ISO="en-US",SAPLanguage=BoSuppLangs.ln_English.ToString()}},
            {"fi",new SapLanguage(){Language="Finnish",Name="Suomi",ISO="fi",SAPLanguage=BoSuppLangs.ln_Finnish.ToString()}},
            {"fr",new SapLanguage(){Language="French",Name="Français",ISO="fr",SAPLanguage=BoSuppLangs.ln_French.ToString()}},
            {"de",new SapLanguage(){Language="German",Name="Deutsch",ISO="de",SAPLanguage=BoSuppLangs.ln_German.ToString()}},
            {"el",new SapLanguage(){Language="Greek",Name="Ελληνικά",ISO="el",SAPLanguage=BoSuppLangs.ln_Greek.ToString()}},
            {"he",new SapLanguage(){Language="Hebrew",Name="עברית",ISO="he",SAPLanguage=BoSuppLangs.ln_Hebrew.ToString()}},
            {"hu",new SapLanguage(){Language="Hungarian",Name="Magyar",ISO="hu",SAPLanguage=BoSuppLangs.ln_Hungarian.ToString()}},
            {"it",new SapLanguage(){Language="Italian",Name="Italiano",ISO="it",SAPLanguage=BoSuppLangs.ln_Italian.ToString()}},
            {"ja",new SapLanguage(){Language="Japanese",Name="日本語",ISO="ja",SAPLanguage=BoSuppLangs.ln_Japanese.ToString()}},
            {"ko",new SapLanguage(){Language="Korean",Name="조선말, 한국어",ISO="ko",SAPLanguage=BoSuppLangs.ln_Korean.ToString()}},
            {"no",new SapLanguage(){Language="Norwegian",Name="Norsk",ISO="no",SAPLanguage=BoSuppLangs.ln_Norwegian.ToString()}},
            {"pl",new SapLanguage(){Language="Polish",Name="Polski",ISO="pl",SAPLanguage=BoSuppLangs.ln_Polish.ToString()}},
            {"pt-PT",new SapLanguage(){Language="Portuguese",Name="Português",ISO="pt-PT",SAPLanguage=BoSuppLangs.ln_Portuguese.ToString()}},
            {"pt-BR",new SapLanguage(){Language="Portuguese (BR)",Name="Português (BR)",ISO="pt-BR",SAPLanguage=BoSuppLangs.ln_Portuguese_Br.ToString()}},
            {"ru",new SapLanguage(){Language="Russian",Name="Русский",ISO="ru",SAPLanguage=BoSuppLangs.ln_Russian.ToString()}},
            {"sr",new SapLanguage(){Language="Serbian",Name="Srpski",ISO="sr",SAPLanguage=BoSuppLangs.ln_Serbia.ToString()}},
            {"sk",new SapLanguage(){Language="Slovak",Name="Slovenčina",ISO="sk",SAPLanguage=BoSuppLangs.ln_Slovak.ToString()}},
            {"es-ES",new SapLanguage(){Language="Spanish",Name="Español",ISO="es-ES",SAPLanguage=BoSuppLangs.ln_Spanish.ToString()}},
            {"es-AR",new SapLanguage(){Language="Spanish (AR)",Name="Español (AR)",ISO="es-AR",SAPLanguage=BoSuppLangs.ln_Spanish_Ar.ToString()}},
            {"es-LA",new SapLanguage(){Language="Spanish (LA)",Name="Español (LA)",ISO="es-LA",SAPLanguage=BoSuppLangs.ln_Spanish_La.ToString()}},
            {"es-PA",new SapLanguage(){Language="Spanish (PA)",Name="Español (PA)",ISO="es-PA",SAPLanguage=BoSuppLangs.ln_Spanish_Pa.ToString()}},
            {"sv",new SapLanguage(){Language="Swedish",Name="Svenska",ISO="sv",SAPLanguage=BoSuppLangs.ln_Swedish.ToString()}},
            {"tr",new SapLanguage(){Language="Turkish",Name="Türkçe",ISO="tr",SAPLanguage=BoSuppLangs.ln_Turkish.ToString()}},
        };

        static TranslationManager()
        {
            Messages = new MultiKeyDictionary<string, string, string, string>();
        }

        /// <summary>
        /// The file stays open only for the load, and a null component id loads into the core
        /// component.
        /// </summary>
        public static void LoadMessageTranslations(string filePath, string componentId = null)
        {
            using (var fileStream = File.OpenRead(filePath))
            {
                LoadMessageTranslations(fileStream, componentId ?? CoreComponentIdentifier);
            }
        }

        public static void LoadMessageTranslations(TranslationStreamDelegate streamDelegate)
        {
            LoadMessageTranslations(streamDelegate, CoreComponentIdentifier);
        }

        /// <summary>
        /// A null delegate loads nothing; the stream the delegate returns is disposed once reading
        /// ends.
        /// </summary>
        public static void LoadMessageTranslations(TranslationStreamDelegate streamDelegate, string componentId)
        {
            if (streamDelegate == null)
                return;

            using (var fileStream = streamDelegate())
            {
                LoadMessageTranslations(fileStream, componentId);
            }
        }

        private static void LoadMessageTranslations(Stream stream, string componentId)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                // The XML must have the messageTranslations root with Message and translation
                // elements as shaped by MessageTranslationModel.
                var messageSerializer = new XmlSerializer(typeof(MessageTranslationModel));
                var messageTranslationModel = messageSerializer.Deserialize(reader) as MessageTranslationModel;

                messageTranslationModel.Messages.ForEach(message =>
                {
                    message.Translations.ForEach(translation =>
                    {
                        // Each translation element becomes one entry; a repeat of the same
                        // component, lang and id, in this file or a later load, replaces the
                        // earlier text instead of failing.
                        if (!Messages.ContainsKey(componentId, translation.Lang, message.Id))
                        {
                            Messages.Add(componentId, translation.Lang, message.Id, translation.Text);
                        }
                        else
                        {
                            Messages[componentId, translation.Lang, message.Id] = translation.Text;
                        }
                    });
                });
            }
        }

        /// <summary>
        /// Gets the translated message.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <param name="messageID">The message ID.</param>
        /// <param name="parameters">The parameters.</param>
        public static string GetTranslatedMessage(string componentId, string lang, string messageID,
            params object[] parameters)
        {
            var language = lang;
            // Null or blank arguments are accepted: the component becomes core and the language
            // becomes "Default".
            if (string.IsNullOrWhiteSpace(componentId))
                componentId = CoreComponentIdentifier;

            if (string.IsNullOrWhiteSpace(language))
                language = DefaultLanguageIdentifier;

            // Example: with only a Default text for "E1", a request in ln_German switches to
            // Default; with neither text and parameters 5 and "x", the result is "E1 - 5,x", or
            // just "E1" with no parameters.
            if (!Messages.ContainsKey(componentId, language, messageID))
            {
                if(!Messages.ContainsKey(componentId, DefaultLanguageIdentifier, messageID))
                {
                    if (parameters != null && parameters.Length > 0)
                        return messageID + " - " + string.Join(",", parameters.Select(p => p.ToString()));
                    else
                        return messageID ?? "";
                }
                language = DefaultLanguageIdentifier;
            }
            // The stored text is a composite format string, so "Item {0} missing" with 42 gives
            // "Item 42 missing"; a placeholder index beyond the passed parameters makes
            // string.Format throw.
            return string.Format(Messages[componentId, language, messageID], parameters);
        }

        /// <summary>
        /// Gets the translated message.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <param name="messageID">The message ID.</param>
        /// <param name="parameters">The parameters.</param>
        public static string GetTranslatedMessage(BoSuppLangs? lang, string messageID, params object[] parameters)
        {
            // A null enum means Default, and the enum name such as ln_German becomes the language
            // key, so lang values in files must use these names; this overload always reads the
            // core component.
            return GetTranslatedMessage(CoreComponentIdentifier, lang?.ToString() ?? DefaultLanguageIdentifier, messageID, parameters);
        }


        internal static string GetTranslationMessagesAsI18n(string language)
        {
            return GetTranslationMessagesAsI18n(CoreComponentIdentifier, language);
        }

        /// <summary>
        /// Maps the ISO code through the table to its BoSuppLangs name, using Default for unknown
        /// codes, then writes one "id=text" line per message. If that language has no entries for
        /// the component, the result is empty even when Default texts exist.
        /// </summary>
        internal static string GetTranslationMessagesAsI18n(string componentId, string language)
        {
            var messageLanguage = DefaultLanguageIdentifier;
            if (_isoLanguages.ContainsKey(language))
                messageLanguage = _isoLanguages[language].SAPLanguage;
            StringBuilder i18n = new StringBuilder();

            if (Messages.ContainsKey(componentId, messageLanguage))
            {

                var defaultLanguage = Messages[componentId][messageLanguage];
                var defaultMessages = Messages.ContainsKey(componentId, DefaultLanguageIdentifier)
                    ? Messages[componentId][DefaultLanguageIdentifier]
                    : defaultLanguage;


                // Example: German has A=Hallo and Default has A=Hello and B=Bye; the filter keeps
                // only B from Default, giving "A=Hallo" and "B=Bye". When the language is Default
                // itself, nothing extra is added.
                defaultLanguage.Union(defaultMessages.Where(k => !defaultLanguage.ContainsKey(k.Key))).ToDictionary(k => k.Key, v => v.Value)
                    .ToList().ForEach(m => i18n.AppendLine(m.Key + "=" + m.Value));

            }

            return i18n.ToString();
        }

        internal static string ExtranctLanguadeFromI18n(string i18nProperties)
        {
            // Removes every "i18n_" and ".properties" occurrence, so "i18n_de.properties" gives
            // "de".
            return i18nProperties.Replace("i18n_", "").Replace(".properties", "");
        }

        /// <summary>
        /// A new list on each access: adding or removing items does not change the table, but the
        /// SapLanguage objects are the table's own.
        /// </summary>
        internal static List<SapLanguage> Languages => _isoLanguages.ToList().Select(d => d.Value).ToList();

    }
    /// <summary>
    /// Language is the English name, Name the native name, ISO the table key and SAPLanguage the
    /// enum name used as a translation language key.
    /// </summary>
    public class SapLanguage
    {
        public string Language { get; set; }

        public string ISO { get; set; }

        public string SAPLanguage { get; set; }
        public string Name { get; set; }
    }
}
