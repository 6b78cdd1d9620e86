using System;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;

namespace CylaLia.AppEngine.PFI.AppStart
{
    public class Setup : PluginSetup
    {
        public override bool CheckUpdate(Version currentVersion)
        {
            // Always reports no update needed.
            return false;
        }

        public override Version Update(string token)
        {
            return new Version(1, 0, 0, 0);
        }

        /// <summary>
        /// No setter and no initializer, so this is null.
        /// </summary>
        public override Version Version { get; }
    }
}
