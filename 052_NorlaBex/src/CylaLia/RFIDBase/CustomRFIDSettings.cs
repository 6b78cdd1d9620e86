using System;
using System.Collections.Generic;

namespace CylaLia.RFIDBase
{
    /// <summary>
    /// A reader's settings: named string values (the host saves them as XML per device).
    /// </summary>
    [Serializable]
    public class CustomRFIDSettings
    {
        public CustomRFIDSettings()
        {
            Parameters = new List<CustomRFIDSetting>();
        }

        public List<CustomRFIDSetting> Parameters { get; set; }
    }

    [Serializable]
    public class CustomRFIDSetting
    {
        public string Name { get; set; }

        public SettingScope Scope { get; set; }

        public string Value { get; set; }
    }

    public enum SettingScope
    {
        Global
    }
}
