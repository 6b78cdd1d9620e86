/*
 * Loads message texts per language from XML streams supplied by each registered library, caches
 * them, and looks messages up by id with optional format arguments. A language is loaded on its
 * first lookup and kept in MessageDictionary. A library initialised later is merged into every
 * language already cached. A separate set of helpers rewrites attribute values in form XML.
 * CreateTranslationDictionary flattens a translation tree into TranslationData entries. Translate
 * then turns each entry's path into XPath through SelectNode and writes the chosen text into the
 * named attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Exceptions;
using CylaLia.Core2.Connection;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Translations
{
    public class Translation
    {
        /// <summary>
        /// One translatable attribute: the element path, the name of the attribute to overwrite,
        /// and the text for each language code, as read by CreateTranslationDictionary.
        /// </summary>
        class TranslationData
        {
            public string path {get;set;}
            public string name { get; set; }
            /// <summary>
            /// Keyed by each translation node's lang attribute. Translate reads the requested
            /// language first, then the Default and ln_English keys.
            /// </summary>
            public Dictionary<string, string> Dictionary {get;set;}

            public TranslationData()
            {
                this.Dictionary = new Dictionary<string, string>();
            }
            public override string ToString()
            {
                return this.path;
            }
        }

        private static Dictionary<string, Dictionary<string, string>> _Dictionary;
        /// <summary>
        /// The outer key is a language string, either a BoSuppLangs name or "Default", and the
        /// inner key is the message id. The dictionary is created on first access.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> MessageDictionary
        {
            get 
            {
                if (_Dictionary == null)
                {
                    _Dictionary = new Dictionary<string, Dictionary<string, string>>();
                }
                return _Dictionary;
            }
        }

        private static Dictionary<string, string> CFLDictionary;
        private static Dictionary<string, string> SAPDictionary;
        private static Dictionary<string, string> formsColumnNamesDictionary;

        /// <summary>
        /// Builds a language's dictionary only once, feeding every library's messages stream into
        /// it. A library listed later overwrites an earlier library's text for the same id. Calls
        /// for a language that is already cached do nothing.
        /// </summary>
        public static void LoadMessageTranslations(string language)
        {
            if (!MessageDictionary.ContainsKey(language))
            {
                Dictionary<string, string> _destinationDictionary = new Dictionary<string, string>();
                foreach (CoreInfo info in CylaLia.Core2.CoreManager.Libraries)
                {
                    LoadMessageTranslations(language, info.TranslationInvoker, TranslationsTypes.messages, ref _destinationDictionary);
                }
                MessageDictionary.Add(language, _destinationDictionary);
            }
        }
        /// <summary>
        /// Adds a newly initialised library's messages to each cached language. Dictionary is a
        /// reference type, so the local passed by ref still points at the cached inner dictionary,
        /// and that dictionary is changed in place.
        /// </summary>
        internal static void LoadMessageTranslationsAfterInitLibrary(CoreInfo info)
        {
            foreach (var item in MessageDictionary)
            {
                var destinationDictionary = item.Value;
                Translation.LoadMessageTranslations(item.Key, info.TranslationInvoker, TranslationsTypes.messages, ref destinationDictionary);
            }
        }

        private static void LoadMessageTranslations(string lanugage, TranslationStreamDelegate streamDelegate, TranslationsTypes translationType, ref Dictionary<string, string> output)
        {
            XmlDocument doc = new XmlDocument();
            using (var stream = streamDelegate(translationType))
            {
                using (var sr = new StreamReader(stream))
                {
                    var content = sr.ReadToEnd();
                    doc.LoadXml(content);
                }
            }

            XmlNodeList nodes =  doc.SelectNodes("messageTranslations/Message");
            var missingTranslationList = new StringBuilder();
            foreach (XmlNode item in nodes)
            {
                // A Message without an id attribute, or any other failure, is reported without
                // rethrowing, and the loop moves on to the next Message.
                try
                {
                    var key = item.Attributes["id"].Value;
                    var translationNodeLang = item.SelectSingleNode(string.Format("translation[@lang='{0}']", lanugage));

                    var value = string.Empty;

                    // Translation lang is found
                    if (translationNodeLang != null)
                        value = translationNodeLang.InnerText;

                    // Translation of required lang is not found or is empty, fetch default lang.
                    if (string.IsNullOrEmpty(value))
                    {
                        var translationNodeDefault = item.SelectSingleNode(string.Format("translation[@lang='{0}']", "Default"));

                        // Default translation is not found, remember the key.
                        if (translationNodeDefault == null)
                            missingTranslationList.AppendLine(key);
                        else
                            value = translationNodeDefault.InnerText;
                    }

                    // An id already present, from an earlier library or an earlier Message in the
                    // same stream, takes the latest value.
                    if (output.ContainsKey(key))
                    {
                        output[key] = value;
                    }
                    else
                    {
                        output.Add(key, value);
                    }

                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException("Translation Exception", ex, false);
                }
            }

        }


        private static string GetTranslatedSAPMessage(string Token, string MessageID)
        {
            var res = GetTranslatedMessage(ConnectionHolder.GetCompany(Token).language, MessageID);
            return res;
        }
        /// <summary>
        /// Uses the enum member's name as the cache key and loads that language on first use. An
        /// unknown id returns a readable placeholder text instead of throwing.
        /// </summary>
        private static string GetTranslatedSAPMessage(BoSuppLangs lang, string MessageID)
        {
            string output;
            string langString = lang.ToString();
            if (!MessageDictionary.ContainsKey(langString))
            {
                LoadMessageTranslations(langString);
            }
            Dictionary<string, string> dict = MessageDictionary[langString];
            if (dict.ContainsKey(MessageID))
                output = dict[MessageID];
            else
                output = string.Format("Translation with id {0} not Found", MessageID);

            return output;

        }
        /// <summary>
        /// Only "PL" selects ln_Polish. Any other value, null included, selects Default. The
        /// returned text is not passed through string.Format, so placeholders stay as written.
        /// </summary>
        public static string GetTranslatedMessageBasedOnLocalization(string Localization, string MessageID)
        {
            string lang;
            switch (Localization)
            {
                case "PL":
                    lang = "ln_Polish";
                    break;
                default:
                    lang = "Default";
                    break;
            }
            if (!MessageDictionary.ContainsKey(lang))
            {
                LoadMessageTranslations(lang);
            }
            Dictionary<string, string> dict = MessageDictionary[lang];
            var message = dict.ContainsKey(MessageID) ? dict[MessageID] : string.Format("Translation with id {0} not Found", MessageID);
            return message;
        }
        public static string GetTranslatedMessage(string token, string MessageID, params object[] parameters)
        {
            var message = GetTranslatedMessage(ConnectionHolder.GetCompany(token).language, MessageID, parameters);
            return message;
        }
        /// <summary>
        /// Looks up the raw text, then fills placeholders from parameters. For example, "Item {0}
        /// missing" with "A1" gives "Item A1 missing". Stray braces, or an index past the end of
        /// parameters, make string.Format throw FormatException.
        /// </summary>
        public static string GetTranslatedMessage(BoSuppLangs lang, string MessageID, params object[] parameters)
        {
             string unformated = GetTranslatedSAPMessage(lang, MessageID);
             string output= string.Format(unformated, parameters);
             return output;
        }
        /// <summary>
        /// Returns the characters before the first digit. "form12/x" gives "form", a string with no
        /// digit is returned whole, and an empty string gives an empty string.
        /// </summary>
        private static string StripPath(string xpathToOurFormNode)
        {
            int diggit_position = DigitPosition(xpathToOurFormNode);
            var retval = xpathToOurFormNode.Take(diggit_position - 1);
            StringBuilder sb = new StringBuilder();
            foreach (var letter in retval)
            {
                sb.Append(letter.ToString());
            }

            var output = sb.ToString();
            return output;
        }
        /// <summary>
        /// Returns the 1-based position of the first digit, or the length plus one when there is
        /// none; StripPath keeps that position minus one characters. For "form12" the count is 5
        /// when it reaches '1'.
        /// </summary>
        private static int DigitPosition(string xpathToOurFormNode)
        {
            int number = 1;
            foreach (char letter in xpathToOurFormNode)
            {
                if (char.IsDigit(letter))
                {
                    break;
                }
                number++;
            }
            var output = number;
            return output;
        }
        /// <summary>
        /// Rewrites attributes of innode in place and returns the same node. Entries without the
        /// requested language are skipped. The text is the first non-blank trimmed value among
        /// lang, Default and ln_English; if all are blank, the attribute keeps its value.
        /// </summary>
        private static XmlNode Translate(XmlNode innode, List<TranslationData> list, string lang, string NewUID, string oldUID)
        {
            foreach (TranslationData T in list)
            {
                try
                {
                    if (!T.Dictionary.ContainsKey(lang)) continue;

                    string pathToSelectNode = SelectNode(T.path);

                    // Replacing the old unique id with the new one lets a path recorded for the
                    // old form match its copy.
                    if (!string.IsNullOrEmpty(oldUID)) pathToSelectNode = pathToSelectNode.Replace(oldUID, NewUID);

                    // A converted path that begins with // searches the whole document that
                    // contains innode, not only its subtree.
                    XmlNodeList nodeList = innode.SelectNodes(pathToSelectNode);


                    if (nodeList == null) continue;
                    // With several matches, only nodes that carry an attribute named name are
                    // changed. A missing Default or ln_English key throws KeyNotFoundException,
                    // which the catch reports, and nodes already written keep their new values.
                    if (nodeList.Count > 1)
                    {
                        string name = T.name;
                        foreach (XmlNode nn in nodeList)
                        {
                            foreach (XmlAttribute a in nn.Attributes)
                            {
                                if (a.Name.Equals(name))
                                {
                                    if (T.Dictionary[lang].Trim() != "")
                                        a.Value = T.Dictionary[lang].Trim();
                                    else if (T.Dictionary["Default"].Trim() != "")
                                        a.Value = T.Dictionary["Default"].Trim();
                                    else if (T.Dictionary["ln_English"].Trim() != "")
                                        a.Value = T.Dictionary["ln_English"].Trim();
                                }
                            }
                        }
                    }
                    else if (nodeList.Count == 1) // We have just one Node
                    {
                        // Selects the first match again. If it lacks the named attribute,
                        // Attributes[name] is null, and the exception is reported by the catch
                        // below.
                        XmlNode xmlNodeFromXpath = innode.SelectSingleNode(pathToSelectNode);
                        if (T.Dictionary[lang].Trim() != "")
                            xmlNodeFromXpath.Attributes[T.name].Value = T.Dictionary[lang].Trim();
                        else if (T.Dictionary["Default"].Trim() != "")
                            xmlNodeFromXpath.Attributes[T.name].Value = T.Dictionary["Default"].Trim();
                        else if (T.Dictionary["ln_English"].Trim() != "")
                            xmlNodeFromXpath.Attributes[T.name].Value = T.Dictionary["ln_English"].Trim();
                    }
                }
                catch (Exception exx)
                {
                    // A failure stops only the current entry; the remaining entries are still
                    // applied.
                    ExceptionHandler.DisplayException("Translation Excetion", exx, false);
                }
            }
            XmlNode output = innode;
            return output;


        }
        private static string SelectNode(string path)
        {
            string output = "";
            string[] sections = path.Split('/');
            foreach (string nodeName in sections)
            {
                if (nodeName.Contains("["))
                {
                    output = output + "//" + nodeName;
                }
            }

            // A path of one section, or of two where neither has ], indexes before the start of
            // sections and throws IndexOutOfRangeException, which Translate's catch reports.
            if (!sections[sections.Length - 1].Contains("]"))
            {
                if (!sections[sections.Length - 2].Contains("]"))
                {
                    if (sections[sections.Length - 3].Contains("]"))
                        output = output + "/" + sections[sections.Length - 3];
                    output = output + "/" + sections[sections.Length - 2];
                }
                output = output + "/" + sections[sections.Length - 1];
            }
            var reval = output;
            return reval;

        }
        /// <summary>
        /// Each child of node supplies a path attribute, each grandchild supplies an attribute
        /// name, and their children give lang and trimmed-text pairs. One TranslationData is built
        /// per name, so a path with three names yields three entries sharing that path.
        /// </summary>
        private static List<TranslationData> CreateTranslationDictionary(XmlNode node)
        {
            List<TranslationData> list = new List<TranslationData>();
            XmlNodeList nodeList = node.ChildNodes;
            foreach (XmlNode ChildNode in nodeList)
            {
                try
                {
                    foreach (var ChildNode2 in ChildNode.ChildNodes)
                    {
                        TranslationData TD = new TranslationData();
                        TD.path = ChildNode.Attributes["path"].Value;
                        TD.name = ((XmlNode)ChildNode2).Attributes["name"].Value;
                        XmlNodeList childlist = ((XmlNode)ChildNode2).ChildNodes;
                        foreach (XmlNode x in childlist)
                        {
                            // A repeated lang under one name throws ArgumentException. The catch
                            // then drops that path's remaining names but keeps the ones already
                            // added to list.
                            TD.Dictionary.Add(x.Attributes["lang"].Value, x.InnerText.Trim());
                        }
                        list.Add(TD);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException("Translation Excetion", ex, false);
                }
            }
            var returnvalue = list;
            return returnvalue;



        }
    }

}
