/*
 * Contract for a plugin's versioned setup: subclasses report their version, decide whether an
 * update is needed and perform it.
 */
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
    public abstract class PluginSetup
    {
        public abstract Version Version { get; }
        public abstract bool CheckUpdate(Version currentVersion);
        public abstract Version Update(string token);
    }
}
