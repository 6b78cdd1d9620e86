using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.ServiceManager.Localization
{
    /// <summary>
    /// A language read from an XML file of the form
    /// &lt;Dictionary&gt;&lt;Value Id="uid" Text="..." Content="..." /&gt;&lt;/Dictionary&gt;, where each
    /// attribute other than Id is the text of that property. The file is
    /// Languages/&lt;languageName&gt;.xml, embedded in this assembly (every caller passes embedded = true).
    /// </summary>
    public class XmlLanguageDictionary : LanguageDictionary
    {
        internal static readonly XmlLanguageDictionary Empty = new XmlLanguageDictionary();

        private readonly Dictionary<string, Dictionary<string, string>> values = new Dictionary<string, Dictionary<string, string>>();

        private XmlLanguageDictionary() { }

        public XmlLanguageDictionary(string languageName, bool embedded)
        {
            XDocument doc;
            using (Stream stream = typeof(XmlLanguageDictionary).Assembly.GetManifestResourceStream("CylaLia.ServiceManager.Localization.Languages." + languageName + ".xml"))
            {
                if (stream == null)
                    return;
                doc = XDocument.Load(stream);
            }

            foreach (var element in doc.Root.Elements("Value"))
            {
                var id = (string)element.Attribute("Id");
                if (id == null)
                    continue;
                values[id] = element.Attributes().Where(a => a.Name.LocalName != "Id")
                    .ToDictionary(a => a.Name.LocalName, a => a.Value);
            }
        }

        protected override object GetValue(string uid, string vid)
        {
            Dictionary<string, string> properties;
            string text;
            if (values.TryGetValue(uid, out properties) && properties.TryGetValue(vid, out text))
                return text;
            return null;
        }
    }
}
