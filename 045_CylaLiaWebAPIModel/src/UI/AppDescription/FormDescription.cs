using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    /// <summary>
    /// One form of the application description: its size, its workspace container and its items.
    /// </summary>
    public class FormDescription
    {
        public FormDescription()
        {
            Uid = "";
            Title = "";
            Container = "";
        }

        [XmlAttribute("uid")]
        public string Uid { get; set; }

        [XmlAttribute("title")]
        public string Title { get; set; }

        [XmlAttribute("width")]
        public int Width { get; set; }

        [XmlAttribute("height")]
        public int Height { get; set; }

        /// <summary>
        /// The client opens the first form marked Startup, else the first form.
        /// </summary>
        [XmlAttribute("startup")]
        public bool Startup { get; set; }

        /// <summary>
        /// Type name of the workspace that hosts the form's views.
        /// </summary>
        [XmlAttribute("container")]
        public string Container { get; set; }

        [XmlArray("UIElements")]
        [XmlArrayItem("Item")]
        public Item[] Items { get; set; }
    }
}
