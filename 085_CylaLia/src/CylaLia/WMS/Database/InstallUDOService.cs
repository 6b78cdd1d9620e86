/*
 * Installs database objects in three passes, run in order by Execute: Core2 setup registers
 * definitions found in this assembly's Definitions namespace, then UDO XML files are installed
 * from the Definitions\UDO folder beside the entry assembly, then forms from Definitions\Form. The
 * folder is resolved once in the constructor. The XML manager is connected and initialized at the
 * start of the UDO pass, and the form pass uses the same manager without connecting it again.
 */
using CylaLia.Connection;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System;
using System.IO;
using System.Reflection;

namespace CylaLia.WMS.Database
{
    public class InstallUDOService
    {
        private WMSConnection _conn { get; set; }
        private UDOFromXml.Manager UDOXMLManager { get; set; }
        private string AppDirPatch { get; set; }

        public InstallUDOService(UDOFromXml.Manager udoXMLManager, WMSConnection conn)
        {
            _conn = conn;
            UDOXMLManager = udoXMLManager;
            SetAppDirPatch();
        }

        private void InstallUDOFromCore2()
        {
            var setup = new CylaLia.Core2.DI.Setup.UDO.Setup(
                     token: _conn.Token,
                     userfields: new System.Collections.Generic.List<ICustomField>(),
                     create_ProgressBar: false,
                     assembly: Assembly.GetExecutingAssembly(),
                     tableNamespace: "CylaLia.WMS.Database.Definitions",
                     reportNamespace: "CylaLia.WMS.Database.Definitions",
                     authorizationNamespace: "CylaLia.WMS.Database.Definitions",
                     customActionNamespace: "CylaLia.WMS.Database.Definitions",
                     alertsNamespace: "CylaLia.WMS.Database.Definitions"
                    );
            setup.BaseLibInformation = _conn.CoreInfo;
            // Update runs only when the setup reports that changes are required. A failed result
            // is turned into an exception, so Execute stops before either XML pass.
            if (setup.IsUpdateRequiredNew(false))
            {
                var result = setup.Update();
                if (!result.Success)
                {
                    throw new Exception(result.ToString());
                }
            }
        }

        private void InstallUDOFromXML()
        {
            UDOXMLManager.ConnectToCompany();
            UDOXMLManager.Init();
            // Every file in the folder is taken, whatever its extension.
            var udoFiles = Directory.GetFiles(Path.Combine((AppDirPatch), @"Definitions\UDO"));
            bool isSerializationInstalled = _conn.IsSerializationInstalled;
            foreach (var udo in udoFiles)
            {
                // SRDocumentSerial.xml and SRMasterData.xml are installed only when the connection
                // reports serialization as installed. Every other file is installed regardless.
                if (!(udo.EndsWith("SRDocumentSerial.xml") || udo.EndsWith("SRMasterData.xml")) || (isSerializationInstalled))
                    UDOXMLManager.installUdo(udo, "");
            }
        }

        private void InstallFormUDO()
        {
            var udoFormFiles = Directory.GetFiles(Path.Combine((AppDirPatch), @"Definitions\Form"));
            foreach (var form in udoFormFiles)
            {
                UDOXMLManager.UpdateFormUdo((Path.GetFileNameWithoutExtension(form)), form);
            }
        }
        private void SetAppDirPatch()
        {
            // Uses the directory of the entry assembly's first module, not this library's
            // location.
            AppDirPatch = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName);
        }

        public void Execute()
        {
            InstallUDOFromCore2();
            InstallUDOFromXML();
            InstallFormUDO();
        }
    }
}
