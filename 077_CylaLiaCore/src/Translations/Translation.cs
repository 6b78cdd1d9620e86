/*
 * Loads translation text from XML streams supplied by
 * CoreConfiguration.Translations.TranslationPathInvoker and serves lookups by id, and also
 * rewrites attribute values inside SAP form XML documents. Message, CFL, SAP-form and column-name
 * texts are each kept in one static dictionary, filled by a public Load method or lazily on the
 * first Get call for that kind. The lazy path picks a language from the active connection, or
 * "Default" when there is none or the lookup fails. Form translation reads a separate forms file,
 * builds one entry per translatable attribute, turns each stored path into an XPath and writes the
 * chosen text into the matching attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using CylaLia.Core.Exceptions;
using SAPbouiCOM;
using CylaLia.Core.Connection;
using CoreConfiguration = CylaLia.Core.CoreConfiguration;
using CylaLia.Core.Connection.Factory;

namespace CylaLia.Core.Translations
{
    /// <summary>
    /// Static holder of translation tables; the dictionaries are shared by every caller, and each
    /// Load call replaces the whole table for its kind.
    /// </summary>
    public class Translation
    {
        #region Variable
        /// <summary>
        /// Each dictionary maps a message id to its resolved text, which may be empty when the id
        /// has neither a requested-language nor a "Default" translation.
        /// </summary>
        private static Dictionary<string, string> MessageDictionary;
        private static Dictionary<string, string> CFLDictionary;
        private static Dictionary<string, string> SAPDictionary;
        private static Dictionary<string, string> formsColumnNamesDictionary;

        #endregion Variable

        #region Interface Methods

        /// <summary>
        /// A new dictionary is assigned before filling, so ids from an earlier language that are
        /// absent from the file do not remain afterwards.
        /// </summary>
        public static void LoadMessageTranslations(string language)
        {
            MessageDictionary = new Dictionary<string, string>();

            LoadMessageTranslations(language, TranslationsTypes.messages, MessageDictionary);
        }

        public static void LoadCFLTranslations(string language)
        {
            CFLDictionary = new Dictionary<string, string>();

            LoadMessageTranslations(language, TranslationsTypes.cfls, CFLDictionary);
        }

        public static void LoadSAPTranslations(string language)
        {
            SAPDictionary = new Dictionary<string, string>();

            LoadMessageTranslations(language, TranslationsTypes.sapforms, SAPDictionary);
        }

        public static void LoadFormsColumnNamesTranslations(string language)
        {
            formsColumnNamesDictionary = new Dictionary<string, string>();

            LoadMessageTranslations(language, TranslationsTypes.formsColumnNames, formsColumnNamesDictionary);
        }
        #endregion Interface Methods

        #region Load Language Text

        /// <summary>
        /// Reads the XML for the given kind and, for each messageTranslations/Message element,
        /// stores the text for the requested language, falling back to the "Default" translation
        /// when that text is missing or empty.
        /// </summary>
        private static void LoadMessageTranslations(string language, TranslationsTypes translationType, Dictionary<string, string> data)
        {
            XmlDocument document = new XmlDocument();

            // The stream comes from the configured invoker and is disposed here, so the invoker
            // must return a fresh, readable stream on each call.
            using (Stream translationsStream = CoreConfiguration.Translations.TranslationPathInvoker.Invoke(translationType))
            {
                using (StreamReader reader = new StreamReader(translationsStream))
                {
                    var translationsText = reader.ReadToEnd();
                    document.LoadXml(translationsText);
                }
            }

            // Only Message elements directly under a messageTranslations root are read; other
            // document shapes yield an empty list and leave the dictionary empty.
            XmlNodeList list = document.SelectNodes("messageTranslations/Message");

            StringBuilder missingKey = new StringBuilder();
            foreach (XmlNode node in list)
            {
                try
                {
                    string messageId = node.Attributes["id"].Value;
                    // The language is inserted straight into the XPath, so for language
                    // "ln_English" the query is translation[@lang='ln_English'].
                    XmlNode message = node.SelectSingleNode(string.Format("translation[@lang='{0}']", language));
                    string translatedMessage = string.Empty;

                    if (message != null)
                    {
                        translatedMessage = message.InnerText;
                    }

                    // Fallback example: with language "ln_Polish" and only a Default entry "Save",
                    // the stored value is "Save"; with no Default either, the id is added to
                    // missingKey and an empty string is stored.
                    if (string.IsNullOrEmpty(translatedMessage))
                    {
                        message = node.SelectSingleNode(string.Format("translation[@lang='{0}']", "Default"));
                        if (message == null)
                        {
                            missingKey.AppendLine(messageId);
                        }
                        else
                        {
                            translatedMessage = message.InnerText;
                        }
                    }

                    // A repeated id overwrites the earlier entry, so the last Message element with
                    // that id wins.
                    if (data.ContainsKey(messageId))
                    {
                        data[messageId] = translatedMessage;
                    }
                    else
                    {
                        data.Add(messageId, translatedMessage);
                    }
                }
                catch (Exception ex)
                {
                    // A Message without an id attribute throws here; the error is shown and the
                    // loop moves on to the next element.
                    ExceptionHandler.DisplayException("Translation Exception", ex, false);
                }
            }
        }

        /// <summary>
        /// Chooses the column-name language from the UI connection's application when one of the
        /// two connections exists, otherwise "Default"; any exception during this choice also falls
        /// back to "Default".
        /// </summary>
        private static void LoadDefaultFormsColumnNamesTranslations()
        {
            try
            {
                if (ConnectionHolder.UIDIConnection != null)
                {
                    LoadFormsColumnNamesTranslations(ConnectionHolder.Application.Language.ToString());
                }
                else if (ConnectionHolder.DIConnection != null)
                {
                    LoadFormsColumnNamesTranslations(ConnectionHolder.Application.Language.ToString());
                }
                else
                {
                    LoadFormsColumnNamesTranslations("Default");
                }
            }
            catch
            {
                LoadFormsColumnNamesTranslations("Default");
            }
        }

        /// <summary>
        /// The language comes from the UI application when a UI connection exists, from the company
        /// of the first registered DI connection when only DI is available, and is "Default"
        /// otherwise.
        /// </summary>
        private static void LoadDefaultMessageTranslations()
        {
            try
            {
                if (ConnectionHolder.UIDIConnection != null)
                {
                    LoadMessageTranslations(ConnectionHolder.Application.Language.ToString());
                }
                else if (ConnectionHolder.DIConnection != null)
                {
                    // Connections.First() throws when the factory holds no connections; the catch
                    // below then loads "Default" instead.
                    LoadMessageTranslations(ConnectionHolder.GetCompany(DIConnectionFactory.Connections.First().Value.Token).language.ToString());
                }
                else
                {
                    LoadMessageTranslations("Default");
                }
            }
            catch
            {
                LoadMessageTranslations("Default");
            }
        }

        #endregion Load Language Text

        #region Load default Language
        /// <summary>
        /// CFL and SAP-form texts are always loaded lazily in the "Default" language, whatever
        /// connection is active.
        /// </summary>
        private static void LoadDefaultCFLTranslations()
        {
            LoadCFLTranslations("Default");
        }

        private static void LoadDefaultSAPTranslations()
        {
            LoadSAPTranslations("Default");
        }
        #endregion Load default Language

        #region General Translation (Not Based o DIConnection)

        /// <summary>
        /// Loads lazily only when the dictionary is null, so a table that was loaded empty is not
        /// reloaded; unknown ids return a "not Found" text rather than throwing.
        /// </summary>
        public static string GetTranslatedColumnName(string MessageID)
        {
            if (formsColumnNamesDictionary == null)
                LoadDefaultFormsColumnNamesTranslations();
            if (formsColumnNamesDictionary.ContainsKey(MessageID))
                return formsColumnNamesDictionary[MessageID];
            else
                return string.Format("Translation with id {0} not Found", MessageID);
        }

        /// <summary>
        /// Provides all message translations whose id starts with the given prefix ( message id as key and translation as value )
        /// </summary>
        /// <param name="TranslationPrefix"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetTrasnlationsForModel(string TranslationPrefix)
        {
            // Example: prefix "Invoice." returns entries such as "Invoice.Title" and
            // "Invoice.Total" but not "Order.Title"; the match is an ordinal-culture StartsWith on
            // the key.
            string key = TranslationPrefix;
            Dictionary<string, string> resultDictionary = new Dictionary<string, string>();

            // No loading happens here: before any load this leaves an empty dictionary and returns
            // an empty result, and because the dictionary is then empty, the next
            // GetTranslatedMessage call still triggers a default load.
            if (MessageDictionary == null)
            {
                MessageDictionary = new Dictionary<string, string>();
            }
            foreach (KeyValuePair<string, string> pair in MessageDictionary.Where(p => p.Key.StartsWith(key)))
            {
                resultDictionary.Add(pair.Key, pair.Value);
            }

            return resultDictionary;
        }

        #endregion General Translation (Not Based o DIConnection)

        #region Messages Translation Messages
        /// <summary>
        /// Unlike the CFL and SAP lookups, this reloads when the dictionary is empty as well as
        /// when it is null.
        /// </summary>
        public static string GetTranslatedMessage(string MessageID)
        {
            if (MessageDictionary == null || MessageDictionary.Count == 0)
                LoadDefaultMessageTranslations();
            string res = "";

            if (MessageDictionary.TryGetValue(MessageID, out res))
                return res;
            else
                return string.Format("Translation with id {0} not Found", MessageID);
        }
        #endregion Messages Translation Messages

        #region CFL Translation Messages

        public static string GetTranslatedCFLMessage(string MessageID)
        {
            if (CFLDictionary == null)
                LoadDefaultCFLTranslations();
            if (CFLDictionary.ContainsKey(MessageID))
                return CFLDictionary[MessageID];
            else
                return string.Format("Translation with id {0} not Found", MessageID);
        }

        #endregion CFL Translation Messages

        #region SAP Translation Messages

        /// <summary>
        /// Loads the "Default" SAP-form table on first use; missing ids produce the "not Found"
        /// text.
        /// </summary>
        public static string GetTranslatedSAPMessage(string MessageID)
        {
            if (SAPDictionary == null)
                LoadDefaultSAPTranslations();
            if (SAPDictionary.ContainsKey(MessageID))
                return SAPDictionary[MessageID];
            else
                return string.Format("Translation with id {0} not Found", MessageID);
        }
        #endregion SAP Translation Messages

        #region Localization Translations
        /// <summary>
        /// Looks up a message in the language matching the company localization, then reloads the
        /// table in the application's UI language, so every call replaces MessageDictionary twice.
        /// </summary>
        public static string GetTranslatedMessageBasedOnLocalization(string MessageID)
        {
            // Only localization "PL" maps to a language (the name of BoLanguages.ln_Polish); every
            // other value uses "Default".
            string localization = ConnectionHolder.Application.Company.Localization;
            switch (localization)
            {
                case "PL":
                    {
                        BoLanguages boLanguages = BoLanguages.ln_Polish;
                        localization = boLanguages.ToString();
                        break;
                    }
                default:
                    localization = "Default";
                    break;
            }
            LoadMessageTranslations(localization);
            string retVal = string.Empty;

            // A missing id returns the id itself here, not the "not Found" text used by the other
            // lookups.
            if (MessageDictionary.ContainsKey(MessageID))
                retVal = MessageDictionary[MessageID];
            else
                retVal = MessageID;
            // Restoring the UI-language table keeps later GetTranslatedMessage calls in the
            // application language after the localized lookup.
            BoLanguages language = ConnectionHolder.Application.Language;
            LoadMessageTranslations(language.ToString());
            string message = retVal;
            return message;
        }
        #endregion Localization Translations

        #region Load Translation Message
        /// <summary>
        /// The stored translation is used as a composite format string, e.g. "Row {0} of {1}" with
        /// parameters 3 and 10 gives "Row 3 of 10".
        /// </summary>
        public static string GetTranslatedMessage(string MessageID, params object[] parameters)
        {
            if (MessageDictionary == null || MessageDictionary.Count == 0)
                LoadDefaultMessageTranslations();

            // A translation with a placeholder index beyond the supplied parameters makes
            // string.Format throw FormatException, which is not caught in this method.
            if (MessageDictionary.ContainsKey(MessageID))
                return string.Format(MessageDictionary[MessageID], parameters);
            else
                return string.Format("Translation with id {0} not Found", MessageID);
        }
        #endregion Load Translation Messages

        #region ZMD Translate Forms

        /// <summary>
        /// One translatable attribute: path is the form-XML location from the forms file, name is
        /// the attribute to overwrite, and Dictionary maps language codes to trimmed texts.
        /// </summary>
        private class TranslationData
        {
            #region Getter Setter
            public string path { get; set; }
            public string name { get; set; }
            public Dictionary<string, string> Dictionary { get; set; }
            #endregion Getter Setter
            #region Constructor
            public TranslationData()
            {
                Dictionary = new Dictionary<string, string>();
            }
            #endregion Constructor
            #region Method

            /// <summary>
            /// Returning the path makes entries readable when a list of them is inspected or
            /// printed.
            /// </summary>
            public override string ToString()
            {
                string res = path;

                return res;
            }
            #endregion Method
        }

        /// <summary>
        /// Returns the translated form XML as a string, an empty string when the root element has
        /// no inner XML, or null when no translation block exists for the uid or any exception
        /// occurs.
        /// </summary>
        public static string GetTranslatedForm(string language, string FolderUID, bool isForm, string filePath = "", XmlDocument DocumentTotranslate = null, string newUID = "")
        {
            try
            {
                string FormUID = FolderUID;
                List<TranslationData> translationData = new List<TranslationData>();
                XmlDocument translationsProvitera = new XmlDocument();

                using (Stream translationsStream = CoreConfiguration.Translations.TranslationPathInvoker.Invoke(TranslationsTypes.forms))
                {
                    using (StreamReader reader = new StreamReader(translationsStream))
                    {
                        var translationsText = reader.ReadToEnd();
                        translationsProvitera.LoadXml(translationsText);
                    }
                }

                // For forms, the uid is cut before its first digit, so "Orders12" looks up the
                // block for "Orders".
                if (isForm)
                {
                    FolderUID = StripPath(FolderUID);
                }

                // The lookup expects elements named "from" under a translations root, matched by
                // their uid attribute.
                string xmlPath = string.Format("translations/from[@uid='{0}']", FolderUID);

                XmlNode rootOfFormsTranslationInXML = translationsProvitera.SelectSingleNode(xmlPath);

                if (rootOfFormsTranslationInXML == null)
                    return null;

                // The block's "file" attribute names the form XML to load; a non-empty filePath
                // overrides it.
                string path = rootOfFormsTranslationInXML.Attributes["file"].Value;
                if (!string.IsNullOrEmpty(filePath))
                {
                    path = filePath;
                }

                translationData = CreateTranslationDictionary(rootOfFormsTranslationInXML);

                // A caller-supplied document is edited in place and not reloaded, so its nodes
                // keep the translated values after the call.
                if (DocumentTotranslate is null)
                {
                    DocumentTotranslate = new XmlDocument();
                    DocumentTotranslate.Load(path);
                }

                // Only the root element is translated, so a leading XML declaration is skipped.
                XmlNode node = Translate(DocumentTotranslate.DocumentElement, translationData, language, FormUID, newUID);
                if (string.IsNullOrEmpty(node.InnerXml.ToString()))
                    return "";
                else
                    return node.OuterXml.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.DisplayException("Translation Excetion", ex, false);
                return null;
            }
        }

        /// <summary>
        /// Returns the text before the first digit: DigitPosition("Form123") is 5, so Take(4) gives
        /// "Form"; with no digit the whole string is kept, and a leading digit gives an empty
        /// string.
        /// </summary>
        private static string StripPath(string xpathToOurFormNode)
        {
            int pos = DigitPosition(xpathToOurFormNode);
            IEnumerable<char> wytnij = xpathToOurFormNode.Take(pos - 1);
            StringBuilder buildString = new StringBuilder();
            foreach (char c in wytnij)
            {
                buildString.Append(c.ToString());
            }
            return buildString.ToString();
        }

        /// <summary>
        /// Counts from 1, so the result is the 1-based position of the first digit, or Length + 1
        /// when the string contains no digit.
        /// </summary>
        private static int DigitPosition(string xpathToOurFormNode)
        {
            int x = 1;
            string test2 = xpathToOurFormNode;
            for (int i = 0; i < test2.Length; i++)
            {
                char test = test2[i];
                if (Char.IsDigit(test))
                {
                    break;
                }
                x++;
            }
            return x;
        }

        /// <summary>
        /// Applies every entry that has text for lang; the XPath built from its path is run
        /// relative to innode, and a failure in one entry is reported without stopping the rest.
        /// </summary>
        private static XmlNode Translate(XmlNode innode, List<TranslationData> list, string lang, string NewUID, string oldUID)
        {
            XmlNode source;
            foreach (TranslationData translatorObject in list)
            {
                try
                {
                    if (translatorObject.Dictionary.ContainsKey(lang))
                    {
                        string XPath = SelectNode(translatorObject.path);
                        // When a uid replacement is given, each occurrence of that text in the
                        // XPath is swapped for the other uid argument, letting one translation
                        // block serve a form whose uid has changed.
                        if (!string.IsNullOrEmpty(oldUID))
                            XPath = XPath.Replace(oldUID, NewUID);
                        XmlNodeList nodes = innode.SelectNodes(XPath);

                        if (nodes == null)
                        {
                            continue;
                        }

                        // With several matches, every matching node's attribute named by the entry
                        // is set; with one match it is set directly, and zero matches leave the
                        // document unchanged.
                        if (nodes.Count > 1)
                        {
                            string nameOfAttributeToLookFor = translatorObject.name;
                            foreach (XmlNode node in nodes)
                            {
                                foreach (XmlAttribute attribute in node.Attributes)
                                {
                                    if (attribute.Name.Equals(nameOfAttributeToLookFor))
                                    {
                                        // Text is chosen in the order lang, "Default",
                                        // "ln_English", taking the first non-blank after trimming;
                                        // a missing "Default" or "ln_English" key throws and is
                                        // caught per entry.
                                        if (translatorObject.Dictionary[lang].Trim() != "")
                                            attribute.Value = translatorObject.Dictionary[lang].Trim();
                                        else if (translatorObject.Dictionary["Default"].Trim() != "")
                                            attribute.Value = translatorObject.Dictionary["Default"].Trim();
                                        else if (translatorObject.Dictionary["ln_English"].Trim() != "")
                                            attribute.Value = translatorObject.Dictionary["ln_English"].Trim();
                                    }
                                }
                            }
                        }
                        else if (nodes.Count == 1)
                        {
                            // A matching node lacking the named attribute makes the indexer return
                            // null and the assignment throw, which the surrounding catch reports.
                            source = innode.SelectSingleNode(XPath);
                            if (translatorObject.Dictionary[lang].Trim() != "")
                                source.Attributes[translatorObject.name].Value = translatorObject.Dictionary[lang].Trim();
                            else if (translatorObject.Dictionary["Default"].Trim() != "")
                                source.Attributes[translatorObject.name].Value = translatorObject.Dictionary["Default"].Trim();
                            else if (translatorObject.Dictionary["ln_English"].Trim() != "")
                                source.Attributes[translatorObject.name].Value = translatorObject.Dictionary["ln_English"].Trim();
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException("Translation Excetion", ex, false);
                }
            }


            return innode;
        }

        private static string SelectNode(string path)
        {
            string returnString = "";
            string[] ArrayOfparts = path.Split('/');

            foreach (string XmlPart in ArrayOfparts)
            {
                if (XmlPart.Contains("["))
                {
                    returnString = returnString + "//" + XmlPart;
                }
            }

            // When the last segment has a predicate nothing is appended, so "f[@u='1']/i[@u='2']"
            // gives "//f[@u='1']//i[@u='2']".
            if (!ArrayOfparts[ArrayOfparts.Length - 1].Contains("]"))
            {
                // A path with fewer than three segments whose last two lack ']' reads a negative
                // index here and throws, which Translate's catch reports.
                if (!ArrayOfparts[ArrayOfparts.Length - 2].Contains("]"))
                {
                    if (ArrayOfparts[ArrayOfparts.Length - 3].Contains("]"))
                        returnString = returnString + "/" + ArrayOfparts[ArrayOfparts.Length - 3];

                    returnString = returnString + "/" + ArrayOfparts[ArrayOfparts.Length - 2];
                }
                returnString = returnString + "/" + ArrayOfparts[ArrayOfparts.Length - 1];
            }
            return returnString;
        }

        /// <summary>
        /// Expects each child of the form block to carry a "path" attribute and each of its
        /// children a "name" attribute, with grandchildren holding "lang" attributes and texts; one
        /// TranslationData is produced per named child.
        /// </summary>
        private static List<TranslationData> CreateTranslationDictionary(XmlNode node)
        {
            List<TranslationData> returnList = new List<TranslationData>();
            XmlNodeList HowManyToTranslate = node.ChildNodes;

            foreach (XmlNode Translatationitems in HowManyToTranslate)
            {
                try
                {
                    foreach (XmlNode translationItem in Translatationitems.ChildNodes)
                    {
                        TranslationData translationObject = new TranslationData();
                        translationObject.path = Translatationitems.Attributes["path"].Value;
                        translationObject.name = translationItem.Attributes["name"].Value;

                        XmlNodeList nodesToTranslate = translationItem.ChildNodes;

                        foreach (XmlNode nodeToTranslate in nodesToTranslate)
                        {
                            // A repeated lang under one name makes Add throw, which drops that
                            // item and all later items of the same path group, since the catch
                            // wraps the whole group.
                            translationObject.Dictionary.Add(nodeToTranslate.Attributes["lang"].Value, nodeToTranslate.InnerText.Trim());
                        }
                        returnList.Add(translationObject);
                    }

                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException("Translation Excetion", ex, false);

                }
            }
            return returnList;
        }
        #endregion
    }
}
