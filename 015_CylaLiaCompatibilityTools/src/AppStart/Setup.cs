using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.Compatibility.Tools.Resources;
using System;

namespace CylaLia.Compatibility.Tools.AppStart
{
    public class Setup : PluginSetup
    {
        public override bool CheckUpdate(Version currentVersion)
        {
            // Reports no pending update, so Update is not expected to run.
            return false;
        }
        public override Version Update(string token)
        {
            // Update does no work and only reports version 1.0.0.0.
            return new Version(1, 0, 0, 0);
        }

        /// <summary>
        /// Has no setter or initializer, so it is always null.
        /// </summary>
        public override Version Version { get; }
    }
}
