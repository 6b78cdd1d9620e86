/*
 * Keeps the plugin's database objects at schema version 2.0.0.4. CheckUpdate decides whether
 * Update runs. Update builds a Setup over the DBInstall assembly and the custom UDO fields,
 * installs only when Setup reports that an update is needed, and returns the version the plugin
 * now stands at.
 */
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Core2.Exceptions;
using CylaLia.Serialization;
using CylaLia.Serialization.DBInstall;
using CylaLia.Serialization.DBInstall.SerializationMasterDataTransactions;
using System;
using System.Reflection;
using System.Text;
using System.Linq;

namespace CylaLia.AppEngine.SerializationPlugin
{
    public class SerializationPluginSetup : PluginSetup
    {
        public override bool CheckUpdate(Version currentVersion)
        {
            return currentVersion == null || currentVersion < new Version("2.0.0.4");
        }

        public override Version Update(string token)
        {
            var sInfo = new SerializationInfo();

            Console.WriteLine("Update");
            var customFieldsList = CustomUdoFields.getCustomFields();
            var setup2 = new Setup(token, customFieldsList, false, Assembly.GetAssembly(typeof(SerializationTransactionsTable))
                , "CylaLia.Serialization.DBInstall", "CylaLia.Serialization.DBInstall", "CylaLia.Serialization.DBInstall", "CylaLia.Serialization.DBInstall", "CylaLia.Serialization.DBInstall");
            setup2.BaseLibInformation = sInfo;
            if (setup2.IsUpdateRequiredNew(true))
            {
                Console.WriteLine("Instaling...");
                Result result2 = setup2.Update();
                // On failure, the exception text joins the messages of the entries marked
                // IsWarning with no separator, and no version is returned.
                if (!result2.Success)
                {
                    StringBuilder message = new StringBuilder();
                    result2.Errors.Where(e => e.IsWarning).ToList().ForEach(e => message.Append(e.Message));
                    throw new Exception(message.ToString());
                }
                Console.WriteLine(result2.ToString());
            }

            Console.WriteLine("Install finish");
            // Returned even when no install was needed.
            return new Version("2.0.0.4");
        }

        public override Version Version
        {
            get { return new Version("2.0.0.4"); }
        }
    }
}
