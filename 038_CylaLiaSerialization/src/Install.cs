/*
 * Connects a console session to a company database and installs or updates the user-defined
 * objects, tables and queries the serialization library declares. Setup makes sure a loader
 * exists, builds the connection settings and marks the database type, then connects. If the
 * connection fails, it prints the result, waits for a key and stops. After a successful
 * connection, the token, the custom field definitions and this assembly go to a Setup instance,
 * with SerializationInfo attached. Update runs only when IsUpdateRequiredNew reports that it is
 * needed.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.Exceptions;
using CylaLia.Serialization.Objects.SerializationDocument.DocumentMasterData;
using System;
using System.Reflection;
using CylaLia.SAP;
using CoreInfo = CylaLia.Serialization.SerializationInfo;

namespace CylaLia.Serialization
{
    public static class Install
    {
        public static void Setup()
        {
            SerializationInfo Info = new SerializationInfo();
            // A loader assigned before this call is kept, so only the first caller's choice
            // counts.
            if (CylaLiaBaseLayer.Loader == null)
            {
                CylaLiaBaseLayer.Loader = new SAPDIAPILoader();
            }            
            CoreCompany coreCompany = new CoreCompany()
            {
                Server = "NDB@hana.example:30013",
                SAP_LicenceServer = "hana.example:40000",
                UserName = "manager",
                Password = "<password>",
                CompanyDB = "SERIALIZATION",
                ServerType = BoDataServerTypes.dst_HANADB,
            };

            // DbType is set only for HANA and is left unchanged for any other server type.
            if (coreCompany.ServerType == BoDataServerTypes.dst_HANADB)
                ConnectionHolder.DbType = DatabaseType.Hana;


            Console.WriteLine("Connecting...");
            Result result = coreCompany.Connect();
            if (!result.Success)
            {
                Console.WriteLine(result.ToString());
                // The key wait keeps the error visible, and the return skips the whole install.
                Console.ReadKey();
                return;
            }
            Console.WriteLine("Connected Successfully");

            var customFields = DBInstall.CustomUdoFields.getCustomFields();
            // The token ties the install to the connection just opened, so this step must follow a
            // successful Connect.
            Setup UdoSetup = new Setup(coreCompany.Token, customFields, false, Assembly.GetExecutingAssembly(), "CylaLia.Serialization.DBInstall", "CylaLia.Serialization.DBInstall", "CylaLia.Serialization.DBInstall", "CylaLia.Serialization.DBInstall", "CylaLia.Serialization.DBInstall");
            UdoSetup.BaseLibInformation = Info;
            if (UdoSetup.IsUpdateRequiredNew(true)) //instal udo/udt and queries if needed
            {
                Console.WriteLine("Instaling...");
                Console.WriteLine(UdoSetup.Update()); //instal all
            }

            Console.WriteLine("Install finish");
        }
    }
}
