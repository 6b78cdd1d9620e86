/*
 * Registers the barcode decoder service with the OpenNETCF.IoC root work item when this module is
 * loaded. AddServices reads the decoder choice and several decoder flags from two configuration
 * files under the common application data folder. If either file is missing, it falls back to the
 * running program's own exe configuration. It copies the flags into BarcodeFactory.Settings and
 * then adds either a GS1 or an Odette decoder. Load and OnContainerLoadComplete do nothing.
 */
using CylaLia.Barcode.Decoder;
using CylaLia.Barcode.Decoder.GS1;
using CylaLia.Barcode.Decoder.Odette;
using OpenNETCF.IoC;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;

namespace PrilaVex
{
    [IoCModuleEntryAttribute(typeof(PrilaVex.ModuleEntry))]
    public class ModuleEntry : IModule
    {
        /// <summary>
        /// Resolves to CommonApplicationData/CylaLia/CylaLia WMS/Server/wmsServerConfig.config
        /// using the platform separator; only the BarcodeDecoder key is read from it.
        /// </summary>
        private string wmsServerConfigPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                        string.Format(@"CylaLia{0}CylaLia WMS{0}Server{0}{1}", Path.DirectorySeparatorChar, @"wmsServerConfig.config"));

        /// <summary>
        /// Same folder, file customConfig.config; the scanner flags below are read from it.
        /// </summary>
        private string customConfigPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                        string.Format(@"CylaLia{0}CylaLia WMS{0}Server{0}{1}", Path.DirectorySeparatorChar, @"customConfig.config"));

        public void OnContainerLoadComplete()
        {

        }

        /// <summary>
        /// The flags are written to BarcodeFactory.Settings before any decoder is constructed, so
        /// the GS1 decoder sees them when it is created.
        /// </summary>
        public void AddServices()
        {
            #region settings paths and read settings files
            Configuration allSettingsFile;
            if (File.Exists(wmsServerConfigPath))
            {
                allSettingsFile = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap() { ExeConfigFilename = wmsServerConfigPath }, ConfigurationUserLevel.None);
            }
            else
            {
                // When the file is absent, the entry assembly's own exe configuration is opened
                // instead.
                allSettingsFile = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName);
            }

            Configuration settingFile;
            if (File.Exists(customConfigPath))
            {
                settingFile = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap() { ExeConfigFilename = customConfigPath }, ConfigurationUserLevel.None);

            }
            else
            {
                settingFile = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName);

            }
            #endregion
            

            // Defaults to "CylaLia" when no BarcodeDecoder key exists, so the GS1 decoder is
            // registered by default.
            var decoder = "CylaLia";
            // The key test ignores case; if the key is absent, the default above is kept.
            if (allSettingsFile.AppSettings.Settings.AllKeys.Count(k => k.Equals("BarcodeDecoder", StringComparison.InvariantCultureIgnoreCase)) > 0)
                decoder = allSettingsFile.AppSettings.Settings["BarcodeDecoder"].Value;

            // bool.Parse accepts only "true" or "false" in any letter case. Any other text throws
            // FormatException, and AddServices stops before any decoder is registered.
            if (settingFile.AppSettings.Settings.AllKeys.Count(k => k.Equals("CommonGS1ScannnerStartTrimZeroWhenUsePrefixGTIN", StringComparison.InvariantCultureIgnoreCase)) > 0)
                BarcodeFactory.Settings["CommonGS1ScannnerStartTrimZeroWhenUsePrefixGTIN"] = bool.Parse(settingFile.AppSettings.Settings["CommonGS1ScannnerStartTrimZeroWhenUsePrefixGTIN"].Value);

            if (settingFile.AppSettings.Settings.AllKeys.Count(k => k.Equals("CommonPartNumberWhenScanItem", StringComparison.InvariantCultureIgnoreCase)) > 0)
                BarcodeFactory.Settings["CommonPartNumberWhenScanItem"] = bool.Parse(settingFile.AppSettings.Settings["CommonPartNumberWhenScanItem"].Value);

            if (settingFile.AppSettings.Settings.AllKeys.Count(k => k.Equals("ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate", StringComparison.InvariantCultureIgnoreCase)) > 0)
                BarcodeFactory.Settings["ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate"] = bool.Parse(settingFile.AppSettings.Settings["ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate"].Value);

            // The separator is stored as the raw string and is not parsed.
            if (settingFile.AppSettings.Settings.AllKeys.Count(k => k.Equals("ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator", StringComparison.InvariantCultureIgnoreCase)) > 0)
                BarcodeFactory.Settings["ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator"] = settingFile.AppSettings.Settings["ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator"].Value;

            // Only "CylaLia" and "Odette" register a decoder, ignoring case. Any other value
            // leaves BarcodeDecoder unregistered without an error.
            if (string.Compare(decoder, "CylaLia", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                // Only the GS1 decoder is handed BarcodeFactory.Settings here; the Odette decoder
                // below is created by the container through AddNew.
                RootWorkItem.Services.Add<BarcodeDecoder>(new GS1BarcodeDecoder(
                    BarcodeFactory.Settings,
                    2,
                    3,
                    29
                 ));
            }
            else if (string.Compare(decoder, "Odette", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                RootWorkItem.Services.AddNew<OdetteBarcodeDecoder, BarcodeDecoder>();
            }
        }

        public void Load()
        {

        }
    }
}
