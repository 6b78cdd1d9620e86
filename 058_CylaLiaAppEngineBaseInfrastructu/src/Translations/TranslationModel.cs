/*
 * Describes the XML shape of translation files: a messageTranslations root holds Message elements
 * with an id attribute. Each Message holds translation elements whose lang attribute and text body
 * become one stored message text. The xsi and xsd properties capture the xmlns declarations on the
 * root element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CylaLia.AppEngine.Base.Infrastructure.Translations
{
    [XmlRoot(ElementName = "translation")]
    public class TranslationModel
    {
        [XmlAttribute(AttributeName = "lang")]
        public string Lang { get; set; }

        [XmlAttribute(AttributeName = "Date")]
        public string Date { get; set; }

        /// <summary>
        /// The element's text content, later used as a composite format string when a message is
        /// looked up.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "Message")]
    public class MessageModel
    {
        [XmlElement(ElementName = "translation")]
        public List<TranslationModel> Translations { get; set; }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName = "param")]
        public string Param { get; set; }
    }

    [XmlRoot(ElementName= "messageTranslations")]
    public class MessageTranslationModel
    {
        [XmlElement(ElementName = "Message")]
        public List<MessageModel> Messages { get; set; }

        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }
        [XmlAttribute(AttributeName = "xsd", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsd { get; set; }
    }
}
