using System;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    /// <summary>
    /// A parameter of a remote action; Type says where it goes: "uri" (query string),
    /// "content" or "jsonContent" (the request body).
    /// </summary>
    public class ActionParameter : ICloneable
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }

        /// <summary>
        /// Data type the value is sent as; empty lets the client guess it from the value.
        /// </summary>
        [XmlAttribute("outputType")]
        public string OutputType { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
