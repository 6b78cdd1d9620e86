/*
 * JSON shape of a form entry in a plugin manifest. Some JSON names differ from the property names,
 * so "menuItem" fills AddToMenu and "menuCaption" fills Caption.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins.Manifest
{
    public class FormDeclaration
    {
        [JsonProperty("uniqueId")]
        public string UniqueId { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("formMode")]
        public bool FormMode { get; set; }

        [JsonProperty("menuItem")]
        public bool AddToMenu { get; set; }

        [JsonProperty("fatherUID")]
        public string FatherUID { get; set; }

        [JsonProperty("menuCaption")]
        public string Caption { get; set; }

        /// <summary>
        /// DefaultValue does not set the property itself; a missing "position" deserializes to 0
        /// unless the Json.NET settings populate defaults.
        /// </summary>
        [JsonProperty("position")]
        [DefaultValue(100)]
        public int Position { get; set; }
    }
}
