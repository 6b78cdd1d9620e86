using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
    /// <summary>
    /// The plug-ins installed in the plug-in folder: one sub-folder each, holding its manifest.json and its
    /// assemblies, which are loaded when the store reads the folder.
    /// </summary>
    internal class PluginStore : IPluginStore
    {
        private readonly List<IPlugin> _plugins;

        public PluginStore() : this(SystemConfiguration.PluginDataFolder)
        {
        }

        public PluginStore(string pluginFolder)
        {
            // A missing plug-in folder gives an empty store instead of an exception.
            _plugins = !System.IO.Directory.Exists(pluginFolder)
                ? new List<IPlugin>()
                : System.IO.Directory.GetDirectories(pluginFolder).OrderBy(d => d, StringComparer.Ordinal)
                    .Where(d => File.Exists(Path.Combine(d, SystemConfiguration.ManifestFileName)))
                    .Select(d => (IPlugin)new Plugin(d)).ToList();
        }

        public IEnumerable<IPlugin> Get() => _plugins;

        /// <summary>
        /// The cast holds because the store only ever holds Plugin instances. The result is null
        /// when no plug-in loaded the assembly.
        /// </summary>
        public IPlugin GetPluginByAssembly(Assembly assembly) =>
            _plugins.FirstOrDefault(p => ((Plugin)p).Assemblies.Contains(assembly));

        private class Plugin : IPlugin, IPluginRuntimeConfig
        {
            public Plugin(string directory)
            {
                Directory = directory;
                // Every assembly named in the manifest is loaded here, so one unreadable manifest
                // or missing file makes the whole store constructor throw.
                Manifest = JsonConvert.DeserializeObject<Manifest.Manifest>(
                    File.ReadAllText(Path.Combine(directory, SystemConfiguration.ManifestFileName)));
                Assemblies = Manifest.Assemblies.Select(file => Assembly.LoadFrom(Path.Combine(directory, file))).ToList();
                Status = PluginStatus.Installed;
            }

            public List<Assembly> Assemblies { get; }

            public Manifest.Manifest Manifest { get; }

            public string Directory { get; }

            public string Id => Manifest.Id;

            /// <summary>
            /// Always true once the constructor has finished.
            /// </summary>
            public bool Initiated => true;

            public bool HasUI => Manifest.Forms.Any();

            public PluginStatus Status { get; }

            public string RoutePrefix => Manifest.RoutePrefix;

            public IEnumerable<string> Dependencies => Manifest.Dependencies;

            /// <summary>
            /// An empty company list activates the plug-in for every company; ids are compared
            /// case-insensitively.
            /// </summary>
            public bool IsCompanyActivated(string companyId) =>
                !Manifest.Companies.Any() || Manifest.Companies.Contains(companyId, StringComparer.OrdinalIgnoreCase);

            public bool ContainsAssemblyFullName(string assemblyFullName) => Assemblies.Any(a => a.FullName == assemblyFullName);
        }
    }
}
