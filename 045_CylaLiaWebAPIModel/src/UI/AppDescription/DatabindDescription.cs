using System;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    /// <summary>
    /// Where a list or combo takes its rows: "local" (a data source of the bound business item,
    /// e.g. "Header") or "remote" (Url, with UrlContent as the body); which field is shown, which
    /// is the value and which business property it writes.
    /// </summary>
    public class DatabindDescription : ICloneable
    {
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("datasourceId")]
        public string DatasourceId { get; set; }

        [XmlAttribute("displayMember")]
        public string DisplayMember { get; set; }

        [XmlAttribute("valueMember")]
        public string ValueMember { get; set; }

        [XmlAttribute("bindField")]
        public string BindField { get; set; }

        [XmlAttribute("url")]
        public string Url { get; set; }

        [XmlAttribute("urlContent")]
        public string UrlContent { get; set; }

        [XmlAttribute("multiSelect")]
        public bool MultiSelect { get; set; }

        /// <summary>
        /// Row templates of a list ("standard" and "selected").
        /// </summary>
        [XmlArray("templates")]
        [XmlArrayItem("template")]
        public ApplicationDescription.Template[] Templates { get; set; }

        [XmlArray("displayColumns")]
        [XmlArrayItem("column")]
        public DisplayColumn[] DisplayColumns { get; set; }

        public object Clone()
        {
            var databind = MemberwiseClone() as DatabindDescription;
            if (DisplayColumns != null)
                databind.DisplayColumns = DisplayColumns.Select(c => c.Clone() as DisplayColumn).ToArray();
            if (Templates != null)
                databind.Templates = Templates.Select(t => t.Clone() as ApplicationDescription.Template).ToArray();
            return databind;
        }
    }
}
