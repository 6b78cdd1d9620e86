/*
 * Serializable pair that links a device ID to its CustomRFIDSettings; the parameterless
 * constructor leaves both properties null until they are set.
 */
using CylaLia.RFIDBase;
using System;

namespace CylaLia.PDC.RFID.Model
{
    [Serializable]
    public class DeviceSettings
    {
        public string deviceID { get; set; }
        public CustomRFIDSettings settings { get; set; }

        public DeviceSettings(string deviceID, CustomRFIDSettings settings)
        {
            this.deviceID = deviceID;
            this.settings = settings;
        }

        public DeviceSettings()
        {
            this.deviceID = null;
            this.settings = null;
        }
    }
}
