/*
 * Loads weight-scale settings when its single shared instance is created. The selected scale's ID
 * and name, whether scale use is enabled, and a server address come from configuration. The
 * weight-scale service address comes from a WMSSettings service registered in the OpenNETCF
 * RootWorkItem. SetWeightScaleID updates the selected scale in memory and saves it, and
 * RefreshManager replaces the shared instance so that all settings are read again.
 */
using CylaLia.Tools.Config;
using CylaLia.Tools.Desktop;
using CylaLia.Tools.Desktop.WeightScale;
using OpenNETCF.IoC;

namespace CylaLia.Tools.Common.WeightScale
{
    public class WeightScaleSettings
    {
        private static WeightScaleSettings _manager { get; set; }

        private NLog.Logger _log = NLog.LogManager.GetLogger("WeightScaleServiceDesktop");

        public static WeightScaleSettings Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new WeightScaleSettings();
                }
                return _manager;
            }
        }

        public WeightScaleSettings()
        {
            LoadWeightScaleSettings();
            LoadServerAdressIP();
        }

        public string ServiceAdressIP { get; set; }

        public string WMSServiceAdressIP { get; set; }

        public bool WeightScaleEnabled { get; set; }

        public string WeightScaleId { get; set; }

        public string WeightScaleName { get; set; }

        public void SetWeightScaleID(string id, string name)
        {
            WeightScaleId = id;
            WeightScaleName = name;
            // Writes to the same keys that LoadWeightScaleSettings reads, so a refreshed instance
            // picks up the new selection.
            IWMSConfiguration configReader = new ConfigReader();
            configReader.SetValue("WeightScaleID", id);
            configReader.SetValue("WeightScaleName", name);
        }

        public void RefreshManager()
        {
            _manager = new WeightScaleSettings();
        }

        private void LoadWeightScaleSettings()
        {
            IWMSConfiguration configReader = new ConfigReader();

            this.WeightScaleId = configReader.ReadValue("WeightScaleID");
            this.WeightScaleName = configReader.ReadValue("WeightScaleName");

            // Enabled only when the "scale" value is "true" in any letter case; any other text
            // gives false.
            this.WeightScaleEnabled = configReader.ReadValue("scale").Equals("true", System.StringComparison.InvariantCultureIgnoreCase);
            this.WMSServiceAdressIP = configReader.ReadValue("serverAddress");

        }

        private void LoadServerAdressIP()
        {
            // When no WMSSettings service is registered, the address falls back to an empty
            // string.
            var manageSettings = RootWorkItem.Services.Get<WMSSettings>();
            if (manageSettings != null)
            {
                ServiceAdressIP = manageSettings.WeightScaleServiceAdress;
            }
            else
            {
                ServiceAdressIP = "";
            }
        }
    }
}
