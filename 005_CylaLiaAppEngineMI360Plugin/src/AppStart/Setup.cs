/*
 * Decides whether the plugin's database objects need installing or upgrading, and performs that
 * install. The host compares the installed version with Version through CheckUpdate and then calls
 * Update with a token. Update builds a UDO setup from the custom fields and the Starred table
 * definitions, initializes the core library, and runs the setup only when it reports an update is
 * required.
 */
using System;
using System.Reflection;
using System.Text;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.MI360.DBInstall;
using CylaLia.AppEngine.MI360.DBInstall.Tables.Starred;
using CylaLia.Core2;

namespace CylaLia.AppEngine.MI360.Plugin.AppStart
{
    public class Setup : PluginSetup
    {
        /// <summary>
        /// True while the installed version is below Version (or none is installed).
        /// </summary>
        public override bool CheckUpdate(Version currentVersion)
        {
            return currentVersion == null || currentVersion < Version;
        }

        /// <summary>
        /// Installs 004's tables (the starred items' UDO CT_MI_StarredTable) and its user fields.
        /// </summary>
        public override Version Update(string token)
        {
            var baseLibInfo = new Info();
            // All five namespace arguments point at the Starred tables namespace inside the
            // assembly that holds StarredTable.
            var setup = new global::CylaLia.Core2.DI.Setup.UDO.Setup(token, CustomUDOFields.getCustomFields(), false, Assembly.GetAssembly(typeof(StarredTable)), "CylaLia.AppEngine.MI360.DBInstall.Tables.Starred", "CylaLia.AppEngine.MI360.DBInstall.Tables.Starred", "CylaLia.AppEngine.MI360.DBInstall.Tables.Starred", "CylaLia.AppEngine.MI360.DBInstall.Tables.Starred", "CylaLia.AppEngine.MI360.DBInstall.Tables.Starred");
            setup.BaseLibInformation = baseLibInfo;
            // The core library is initialized with the same Info object assigned to the setup,
            // before the update check runs.
            CoreManager.InitializeLibrary(baseLibInfo);
            if (setup.IsUpdateRequiredNew(true))
            {
                var result = setup.Update();
                if (!result.Success)
                {
                    StringBuilder message = new StringBuilder();
                    // Error messages are joined with no separator between them.
                    result.Errors.ForEach(e => message.Append(e.Message));
                    // Throwing means Update returns no version, so a failed install is not
                    // reported as completed.
                    throw new Exception(message.ToString());
                }
            }
            // Version is returned both after a successful update and when no update was needed.
            return Version;
        }

        public override Version Version
        {
            get { return new Version(1, 0, 0, 0); }
        }
    }
}
