/*
 * Holds WMS client settings, read once from the custom configuration when the object is
 * constructed.
 */
using CylaLia.WebAPI.Model.Enums;
using CylaLia.WebAPI.Model.Interfaces;
using CylaLia.Tools.Documents;

namespace CylaLia.Tools
{
   public class WMSSettings : IWMSSettting
    {
        public bool ChoosePrinterEachTimeNewUserLogin { get; set; }

        public WMSSettings()
        {
            LoadSettings();
        }
        void LoadSettings()
        {
            // The configuration key has no transaction prefix, so this value applies to all
            // transactions.
            ChoosePrinterEachTimeNewUserLogin = CustomConfigReader.Manager.ReadBoolValue("CommonChoosePrinterOnClientWMSEachTimeNewUserLogin");
           
        }
    }
}
