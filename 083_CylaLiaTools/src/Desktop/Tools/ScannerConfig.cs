/*
 * Supplies the scanner prefix, suffix and group separator as integers, read through one
 * ConfigReader held by the Manager instance, which is created on first access. Each getter falls
 * back to a fixed default whenever the stored value is absent, unparsable or zero.
 */
using CylaLia.Tools.Config;

namespace CylaLia.Tools.Desktop.Tools
{
    public class ScannerConfig
    {
        public ScannerConfig()
        {
            ConfigReader = new ConfigReader();
        }

        private static ScannerConfig _manager { get; set; }

        public static ScannerConfig Manager
        {
            get
            {
                // The instance is created on the first access and reused by every later call.
                if (_manager == null)
                {
                    _manager = new ScannerConfig();
                }

                return _manager;
            }
        }

        private ConfigReader ConfigReader { get; set; }

        public int GetPrefix()
        {
            var prefix = ConfigReader.ReadValue("ScannerPrefix");
            int prefixInt = 0;
            int.TryParse(prefix, out prefixInt);

            // Zero covers a missing key (ReadValue returns "" and TryParse leaves 0), text that is
            // not a number, and an explicit "0". For example, an absent ScannerPrefix yields 2,
            // and a stored "0" also yields 2, so zero can never be configured.
            if (prefixInt == 0)
                prefixInt = 2;
            return prefixInt;
        }

        public int GetSufix()
        {
            var suffix = ConfigReader.ReadValue("ScannerSufix");
            int suffixInt = 0;
            int.TryParse(suffix, out suffixInt);

            if (suffixInt == 0)
                suffixInt = 3;
            return suffixInt;
        }

        public int GetGroupSeparator()
        {
            var separator = ConfigReader.ReadValue("ScannerGroupSeparator");
            int separatorInt = 0;
            int.TryParse(separator, out separatorInt);
            if (separatorInt == 0)
                separatorInt = 29;

            return separatorInt;
        }
    }
}
