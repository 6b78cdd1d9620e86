/*
 * Repository of runtime plugin configurations that adds lookups by route prefix and by assembly,
 * plus a per-company activity check keyed by plugin id.
 */
using System.Reflection;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
  public interface IPluginsRunTimeConfigurationRepository : IRuntimeConfigurationRepository<IPluginRuntimeConfig>
  {
    IPluginRuntimeConfig GetPluginByPrefix(string prefix);

    IPluginRuntimeConfig GetPluginByAssembly(Assembly assembly);
    bool IsPluginActiveforCompany(string pluginId, string companyID);
  }
}
