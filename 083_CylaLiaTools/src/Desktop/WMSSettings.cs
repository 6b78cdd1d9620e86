/*
 * Holds client settings for printer choice, weight scale service, license trial state and
 * language, plus two helpers that touch client files: one clears the stored printer name and one
 * reads the client version.
 */
using CylaLia.WebAPI.Model.Interfaces;
using System.IO;

namespace CylaLia.Tools.Desktop
{
    public class WMSSettings : IWMSSettting
    {
        public WMSSettings()
        {
            ChoosePrinterEachTimeNewUserLogin = false;
        }

        public bool ChoosePrinterEachTimeNewUserLogin { get; set; }

        public string WeightScaleServiceAdress { get; set; }

        public bool WeightScaleAutoComplete { get; set; }

        public bool TrialTerminalLicense { get; set; }

        public bool TrialPluginLicencse { get; set; }

        public int DayLeftTerminalLicense { get; set; }

        public int DayLeftPluginLicencse { get; set; }

        public string TwoLetterISOLanguageName { get; set; }

        public void LoadSettingOnClient()
        {
            // The stored PrinterName is overwritten with an empty string only when this flag is
            // set; otherwise it is left unchanged.
            if (ChoosePrinterEachTimeNewUserLogin)
            {
                Utils.SetConfigAppSettingsValue("PrinterName", "");
            }
        }

        public static string GetClientVersion()
        {
            using (var sr = File.OpenText(Path.Combine(Utils.GetApplicationDirectory(), "version10.0.txt")))
            {
                // Only the first line is returned, and an empty file gives null.
                return sr.ReadLine();
            }
          
        }
    }
}
