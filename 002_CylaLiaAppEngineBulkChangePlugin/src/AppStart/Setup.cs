/*
 * Installs or upgrades the plugin's user-defined database objects up to version 1.0.0.0. The host
 * asks CheckUpdate whether the stored version needs updating, then calls Update, which builds a
 * UDO setup from the custom field definitions and DBInstall resources, runs it only if that setup
 * reports an update is required, and returns Version. A failed run becomes an exception.
 */
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.BulkChangePlugin.DBInstall;
using CylaLia.Core2;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Core2.Exceptions;
using System;
using System.Linq;
using System.Reflection;
using System.Text;


namespace CylaLia.AppEngine.BulkChangePlugin.AppStart
{
    public class Setup : PluginSetup
    {
        public override bool CheckUpdate(Version currentVersion)
        {
            return currentVersion == null || currentVersion < new Version("1.0.0.0");
        }

        public override Version Update(string token)
        {
            var info = new Info();
            Console.WriteLine("Update");
            var ufields = CustomUDOFields.getCustomFields();
            var updateUDO = new Core2.DI.Setup.UDO.Setup(token, ufields, false, Assembly.GetAssembly(typeof(Info)),
             "CylaLia.AppEngine.BulkChangePlugin.DBInstall", "CylaLia.AppEngine.BulkChangePlugin.DBInstall", "CylaLia.AppEngine.BulkChangePlugin.DBInstall",
             "CylaLia.AppEngine.BulkChangePlugin.DBInstall", "CylaLia.AppEngine.BulkChangePlugin.DBInstall");

            updateUDO.BaseLibInformation = info;
            if (updateUDO.IsUpdateRequiredNew(true))
            {
                Console.WriteLine("Instaling...");
                Result result = updateUDO.Update();
                if (!result.Success)
                {
                    StringBuilder message = new StringBuilder();
                    // Only warning-flagged errors are joined, without separators, so the message
                    // can be empty.
                    result.Errors.Where(e => e.IsWarning).ToList()
                      .ForEach(e => message.Append(e.Message));
                    throw new Exception(message.ToString());
                }
                Console.WriteLine(result.ToString());
            }
            Console.WriteLine("Install finish");
            return Version;
        }

        public override Version Version { get { return new Version("1.0.0.0"); } }
    }
}
