/*
 * Three database states for a plugin, each with an explicit number starting at zero.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
  public enum PluginDBStatus
  {
    None = 0,
    Update = 1,
    Installed = 2
  }
}
