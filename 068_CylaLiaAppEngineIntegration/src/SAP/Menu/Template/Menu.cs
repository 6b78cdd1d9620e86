/*
 * Object model for XmlSerializer describing an Application document: Application holds one Menus
 * element, which holds repeated action elements, each of which holds repeated Menu elements. Every
 * attribute, including numeric-looking ones such as Position, is read and written as a string.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CylaLia.AppEngine.Integration.SAP.Menu.Template
{
    [XmlRoot(ElementName = "Menu")]
    public class Menu
    {
        [XmlAttribute(AttributeName = "UniqueID")]
        public string UniqueID { get; set; }
        [XmlAttribute(AttributeName = "Checked")]
        public string Checked { get; set; }
        [XmlAttribute(AttributeName = "Enabled")]
        public string Enabled { get; set; }
        [XmlAttribute(AttributeName = "FatherUID")]
        public string FatherUID { get; set; }
        [XmlAttribute(AttributeName = "Image")]
        public string Image { get; set; }
        [XmlAttribute(AttributeName = "Position")]
        public string Position { get; set; }
        [XmlAttribute(AttributeName = "String")]
        public string String { get; set; }
        [XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }

    }

    /// <summary>
    /// Inside this namespace, the name Action refers to this class rather than System.Action.
    /// </summary>
    [XmlRoot(ElementName = "action")]
    public class Action
    {
        /// <summary>
        /// XmlElement on a list maps repeated Menu children that sit directly under action, with no
        /// wrapper element.
        /// </summary>
        [XmlElement(ElementName = "Menu")]
        public List<Menu> Menu { get; set; }
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

    }

    [XmlRoot(ElementName = "Menus")]
    public class Menus
    {
        [XmlElement(ElementName = "action")]
        public List<Action> Action { get; set; }
        [XmlAttribute(AttributeName = "uid")]
        public string Uid { get; set; }
    }

    [XmlRoot(ElementName = "Application")]
    public class Application
    {
        [XmlElement(ElementName = "Menus")]
        public Menus Menus { get; set; }
    }
}
