/*
 * XML-serializable model of one language dictionary: culture attributes, Value entries with up to
 * three text attributes, and Message entries looked up by id. LanguagesPath locates the Languages
 * folder relative to the running assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using CylaLia.LabelPrinting.Core.Tools;

namespace CylaLia.LabelPrinting.Core.Profile
{
    [Serializable]
    public class Dictionary
    {
        [XmlAttribute]
        public string EnglishName { get; set; }

        [XmlAttribute]
        public string CultureName { get; set; }

        [XmlAttribute]
        public string Culture { get; set; }

        [XmlElement("Value")]
        public Value[] Values { get; set; }

        [XmlElement("Message")]
        public Message[] Messages { get; set; }

        /// <summary>
        /// Matching is exact and case-sensitive, and the first match wins. An unknown id yields an
        /// empty string rather than null. Messages must be non-null or FirstOrDefault throws.
        /// </summary>
        public string GetMessageById(string id)
        {
            var msg = Messages.FirstOrDefault(c => c.Id == id);
            return msg != null ? msg.Content : string.Empty;
        }


        /// <summary>
        /// This location is unrelated to FoldersAndFiles.LanguagesPath under common application
        /// data. If there is no Languages folder beside the assembly, the parent directory's
        /// Languages path is returned without checking that it exists.
        /// </summary>
        public static string LanguagesPath
        {
            get
            {
                var exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (Directory.Exists(Path.Combine(exeDir, "Languages")))
                    return Path.Combine(exeDir, "Languages");
                return Path.Combine(Directory.GetParent(exeDir).FullName, "Languages");
            }
        }
    }


    [Serializable]
    public class Message
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string Content { get; set; }
    }

    [Serializable]
    public class Value
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        [XmlAttribute]
        public string Content { get; set; }

        [XmlAttribute]
        public string Header { get; set; }
        /// <summary>
        /// The getter prefers Content, then Header, then Title, so an entry with only Title="A"
        /// yields "A", and one with Content="B" and Title="A" yields "B". The setter writes all
        /// three, so a serialized entry then carries three identical attributes.
        /// </summary>
        [XmlIgnore]
        public string Val
        {
            get
            {
                if (Content != null) return Content;
                if (Header != null) return Header;
                if (Title != null) return Title;

                return null;
            }
            set
            {
                Header = value;
                Content = value;
                Title = value;
            }
        }
    }
}
