/*
 * Holds the one shared configuration model and loads it from an XML file when the instance is
 * built. On first run, when the file does not exist, the constructor writes a default list of five
 * services. It then always reads the file back through Serializer. SaveConfiguration writes a
 * given model to the same path that FoldersAndFiles supplies, and ErrorLogger records any load
 * failure.
 */
namespace CylaLia.ServiceManager.Core
{
    using CylaLia.ServiceManager.Core.Models;
    using CylaLia.ServiceManager.Core.Tools;
    using System;
    using System.IO;
    using System.Windows;

    /// <summary>
    /// Deriving from SingletonBaseClass gives callers CoreFactory.Instance, but the public
    /// constructor still allows extra instances, and each one reads the file again.
    /// </summary>
    public class CoreFactory : SingletonBaseClass<CoreFactory>
    {


        private ConfigModel configParameterModel = new ConfigModel();
        public ConfigModel ConfigParameterModel { get => configParameterModel; set => configParameterModel = value; }


        /// <summary>
        /// Constructor of factory
        /// </summary>
        public CoreFactory()
        {
            InitializeParametersMappings();
        }

        /// <summary>
        /// Intializing Primary Models
        /// </summary>
        private void InitializeParametersMappings()
        {

            // Seeding runs only when the file is missing, so an existing file is left as it is,
            // even one whose service list is empty.
            if (!File.Exists(FoldersAndFiles.ConfigParametersFile))
            {
                ConfigModel model = new ConfigModel();
                model.ServiceModelList.Add(new ServiceModel { WindowsServicename = "CylaLia WMS Server", Path = "CylaLia.ServiceManager.WebApiSettings.exe", Settingsexecution = "" });
                model.ServiceModelList.Add(new ServiceModel { WindowsServicename = "CylaLia License Server", Path = "CylaLia.ServiceManager.LicenseServerSettings.exe", Settingsexecution = "" });
                model.ServiceModelList.Add(new ServiceModel { WindowsServicename = "CylaLia Label Service", Path = "CylaLia.ServiceManager.NorraDor.exe", Settingsexecution = "" });
                model.ServiceModelList.Add(new ServiceModel { WindowsServicename = "CylaLia Premium", Path = "CylaLia.ServiceManager.PremiumSettings.exe", Settingsexecution = "" });
                model.ServiceModelList.Add(new ServiceModel { WindowsServicename = "CylaLia Gateway Service", Path = "CylaLia Gateway Manager.exe", Settingsexecution = "" });

                new Serializer().SerializeObject<ConfigModel>(FoldersAndFiles.ConfigParametersFile, model);
            }
            // Reading happens after seeding, so a fresh install loads back the defaults it has
            // just written.
            try
            {
                ConfigParameterModel = new Serializer().DeSerializeObject<ConfigModel>(FoldersAndFiles.ConfigParametersFile);
            }
            catch (Exception ex)
            {
                // The user sees a message box, the error is logged, and the exception is rethrown
                // wrapped; because this runs inside the constructor, it surfaces on the first read
                // of Instance.
                var _message = string.Format("There is general problem with settings file, Please conctact with CylaLia Support Team. File [{0}] cannot be deserialized.", FoldersAndFiles.ConfigParametersFile);
                var result = MessageBox.Show(_message + ex.Message, "Error");
                ErrorLogger.LogEx(ex, _message);
                throw new Exception(_message, ex);
            }
        }

        /// <summary>
        /// Only the file is overwritten with mp; ConfigParameterModel keeps whatever object it held
        /// until a caller assigns it.
        /// </summary>
        public void SaveConfiguration(ConfigModel mp)
        {
            new Serializer().SerializeObject<ConfigModel>(FoldersAndFiles.ConfigParametersFile, mp);
        }


    }

}
