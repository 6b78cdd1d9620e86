using System;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    /// <summary>
    /// What a workflow is bound to: the business item type/subtype and, at run time, the item.
    /// </summary>
    public class WorkflowBinding : ICloneable
    {
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("subtype")]
        public string Subtype { get; set; }

        public CylaLia.WebAPI.Model.BusinessItem.BusinessItem Object { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
