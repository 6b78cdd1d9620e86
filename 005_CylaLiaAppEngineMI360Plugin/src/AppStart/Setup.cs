using System;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;

namespace CylaLia.AppEngine.MI360.Plugin.AppStart
{
    public class Setup : PluginSetup
    {
        /// <summary>
        /// Always reports no update needed, so Update is not expected to run.
        /// </summary>
        public override bool CheckUpdate(Version currentVersion)
        {
            return false;
        }
        public override Version Update(string token)
        {
            return new Version(1, 0, 0, 0);
        }

        public override Version Version
        {
            // Must match the version Update returns.
            get { return new Version(1, 0, 0, 0); }
        }
    }
}
