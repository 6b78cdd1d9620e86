/*
 * Internal plugin contract that adds a manifest and a directory path to the shared plugin
 * configuration.
 */
using CylaLia.AppEngine.Base.Infrastructure.Plugins.Manifest;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
  internal interface IPlugin : IPluginConfig
  {
    Manifest.Manifest Manifest { get; }
    string Directory { get; }
  }
}
