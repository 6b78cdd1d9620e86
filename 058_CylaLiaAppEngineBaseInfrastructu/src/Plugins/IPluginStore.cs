/*
 * Internal plugin lookup that returns all plugins, or the one matching a given assembly.
 */
using System.Collections.Generic;
using System.Reflection;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
  internal interface IPluginStore
  {
    IPlugin GetPluginByAssembly(Assembly assembly);
    IEnumerable<IPlugin> Get();
  }
}
