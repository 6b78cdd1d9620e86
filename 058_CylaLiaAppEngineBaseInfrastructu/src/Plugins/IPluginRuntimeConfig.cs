/*
 * Runtime plugin settings that add dependency names and a yes/no check against an assembly full
 * name.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
  public interface IPluginRuntimeConfig : IPluginConfig
  {
    IEnumerable<string> Dependencies { get; }

    bool ContainsAssemblyFullName(string assemblyFullName);
  }
}
