using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using System;


namespace CylaLia.WMS.AppEngine.Plugin.AppStart
{
    public class Setup : PluginSetup
    {
        public override bool CheckUpdate(Version currentVersion)
        {
            return false;
        }

        public override Version Update(String token)
        {
            return new Version(1, 0, 0, 0);
        }

        /// <summary>
        /// This property has no initializer, so it stays null.
        /// </summary>
        public override Version Version { get; }
    }
}
