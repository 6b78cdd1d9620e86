/*
 * Defines the abstract base for MRP result view nodes: a Name kept out of both JSON and
 * data-contract serialization, and a row Type written to JSON by its enum name.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Tools.MRP.View
{
    public abstract class BaseView
    {
        [JsonIgnore]
        [IgnoreDataMember]
        public string Name { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public virtual ResultsViewRowType Type { get; set; }

        protected BaseView()
        {
        }
    }
}
