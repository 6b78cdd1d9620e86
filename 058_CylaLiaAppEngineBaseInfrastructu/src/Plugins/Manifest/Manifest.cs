using System.Collections.Generic;
using Newtonsoft.Json;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins.Manifest
{
    /// <summary>
    /// A plug-in's manifest.json, shipped in its folder beside its assemblies.
    /// </summary>
    public class Manifest
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        /// <summary>The first segment of the plug-in's routes: {routePrefix}/api/… and {routePrefix}/odata.</summary>
        [JsonProperty("routePrefix")]
        public string RoutePrefix { get; set; }

        /// <summary>The plug-in's assemblies (file names in its folder); the host scans these for its classes.</summary>
        [JsonProperty("assemblies")]
        public List<string> Assemblies { get; set; } = new List<string>();

        [JsonProperty("dependencies")]
        public List<string> Dependencies { get; set; } = new List<string>();

        /// <summary>The company ids the plug-in is activated for; none listed: every company.</summary>
        [JsonProperty("companies")]
        public List<string> Companies { get; set; } = new List<string>();

        [JsonProperty("forms")]
        public List<FormDeclaration> Forms { get; set; } = new List<FormDeclaration>();
    }
}
