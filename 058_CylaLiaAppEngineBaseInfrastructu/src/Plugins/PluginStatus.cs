/*
 * Plugin lifecycle states with explicit values; Installing is zero, so it is the enum's default.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
  public enum PluginStatus
  {
    Installing = 0,
    Installed = 1,
    Updating = 2,
    Uninstalling = 3
  }
}
