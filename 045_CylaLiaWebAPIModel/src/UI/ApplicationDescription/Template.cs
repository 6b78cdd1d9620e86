using CylaLia.WebAPI.Model.UI.AppDescription;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.ApplicationDescription
{
    /// <summary>
    /// A row template of a list: "standard" or "selected", its height, background ("R;G;B") and
    /// columns.
    /// </summary>
    public class Template : ICloneable
    {
        [XmlAttribute("type")]
        public string TemplateType { get; set; }

        [XmlAttribute("height")]
        public int Height { get; set; }

        [XmlAttribute("backgroundColor")]
        public string BackgroundColor { get; set; }

        [XmlArray("displayColumns")]
        [XmlArrayItem("column")]
        public DisplayColumn[] DisplayColumns { get; set; }

        public object Clone()
        {
            // The attribute values are copied by the memberwise clone.
            var template = MemberwiseClone() as Template;
            // Each column is cloned as well, so editing the copy's columns leaves the original's
            // untouched. Null columns stay null.
            if (DisplayColumns != null)
                template.DisplayColumns = DisplayColumns.Select(c => c.Clone() as DisplayColumn).ToArray();
            return template;
        }
    }
}
