/*
 * Builds a settings snapshot for one connection when it is constructed. It reads flags and
 * addresses through the custom configuration reader, asks the terminal and plugin licence services
 * for days left and trial state, and looks up the user's language. All loading happens in the
 * constructor, so creating an instance also makes the licence service calls.
 */
using System.Web.Http;
using CylaLia.Connection;
using CylaLia.Base.CustomConfig;
using CylaLia.Barcode;
using CylaLia.ConfigurationWMS;
using CylaLia.License.Client;
using CylaLia.WebAPI.Model.Interfaces;
using CylaLia.Tools.CustomConfig;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Printer;
using CylaLia.WebAPI.Model.UI.Workflows;
using CylaLia.Configuration;

namespace CylaLia.Base
{
    public class WMSSettings : IWMSSettting
    {
        public bool ChoosePrinterEachTimeNewUserLogin { get; set; }
        public string LicenseServerCylaLiaAdress { get; set; }
        public string WeightScaleServiceAdress { get; set; }
        public bool WeightScaleAutoComplete { get; set; }
        public bool TrialTerminalLicense { get; set; }
        public bool TrialPluginLicencse { get; set; }
        public int DayLeftTerminalLicense { get; set; }
        public int DayLeftPluginLicencse { get; set; }
        public string TwoLetterISOLanguageName { get; set; }
        public string OpenTelemetryEndpointAddress { get; set; }
        public WMSSettings(WMSConnection conn)
        {
            LoadSettings(conn);
        }
        private void LoadSettings(WMSConnection conn)
        {
            ChoosePrinterEachTimeNewUserLogin = CustomConfigurationManager.GetReader(conn).ReadBoolValue("CommonChoosePrinterOnClientWMSEachTimeNewUserLogin");
            LicenseServerCylaLiaAdress = "http://" + WMSConfiguration.Manager.LicenseServerCylaLia.Replace("http://", "");
            // When the check flag is off, the weight-scale address becomes an empty string rather
            // than null.
            if (CustomConfigurationManager.GetReader(conn).ReadBoolValue("CommonCheckWebAdressCTWeightService"))
                WeightScaleServiceAdress = "http://" + CustomConfigurationManager.GetReader(conn).ReadValue("CommonWebAdressCTWeightService").Replace("http://", "");
            else
                WeightScaleServiceAdress = "";
            WeightScaleAutoComplete = CustomConfigurationManager.GetReader(conn).ReadBoolValue("CommonWeightScaleAutoCompleteQty");
            // Both licence clients are created against the same normalized licence server address
            // built above.
            LicenseServiceWmsPdcClient client = new LicenseServiceWmsPdcClient(LicenseServerCylaLiaAdress);
            DayLeftTerminalLicense = client.DaysLeft();
            TrialTerminalLicense = client.TrialPeriod();
            LicenseServicePluginClient pluginClient = new LicenseServicePluginClient(LicenseServerCylaLiaAdress);
            DayLeftPluginLicencse = pluginClient.DaysLeft();
            TrialPluginLicencse = pluginClient.TrialPeriod();
            // The value is stored exactly as the helper returns it, keyed by server, database and
            // WMS user name.
            var languageName = WMSConfigurationHelper.Manager.GetUserLanguager(conn.ServerName, conn.DatabaseName, conn.WMSUserName);
            TwoLetterISOLanguageName = languageName;
            OpenTelemetryEndpointAddress = CustomConfigurationManager.GetReader(conn).ReadValue("CommonOpenTelemetryEndpointUrl");
        }
        /// <summary>
        /// Maps a language identifier to a two-letter code; any unlisted value, including null,
        /// falls to the default "en", and ln_English_Gb yields "gb".
        /// </summary>
        private string GetTwoLetterISO(string language)
        {
            switch (language)
            {
                case "ln_English": return "en";
                case "ln_Polish": return "pl";
                case "ln_English_Gb": return "gb";
                case "ln_French": return "fr";
                case "ln_Italian": return "it";
                case "ln_Turkish_Tr": return "tr";
                case "ln_Spanish": return "es";
                default: return "en";
            }
        }
    }
}
