using System.Collections.Concurrent;

namespace CylaLia.ProcessForce.API.Configuration.Label
{
    /// <summary>
    /// The label printing choices of one connection (company token): printer, employee and the
    /// requester named on print requests. Empty values leave the choice to the document and user.
    /// </summary>
    public class ConfigurationLabelSettings
    {
        public ConfigurationLabelSettings(string token, bool enabled)
        {
            Token = token;
            Enabled = enabled;
            Printer = string.Empty;
            Requester = string.Empty;
        }

        public string Token { get; }

        /// <summary>
        /// Disabled settings are kept but not used.
        /// </summary>
        public bool Enabled { get; set; }

        public string Printer { get; set; }

        public int EmplID { get; set; }

        public string Requester { get; set; }
    }

    /// <summary>
    /// Holds the label settings per connection token.
    /// </summary>
    public static class ConfigurationLabelManager
    {
        private static readonly ConcurrentDictionary<string, ConfigurationLabelSettings> settings = new ConcurrentDictionary<string, ConfigurationLabelSettings>();

        /// <summary>
        /// Sets (or replaces) the settings of the token.
        /// </summary>
        public static void AddSetting(string token, ConfigurationLabelSettings setting)
        {
            settings[token ?? string.Empty] = setting ?? new ConfigurationLabelSettings(token, false);
        }

        /// <summary>
        /// The enabled settings of the token, else empty settings (never null).
        /// </summary>
        public static ConfigurationLabelSettings GetSettings(string token)
        {
            ConfigurationLabelSettings setting;
            if (settings.TryGetValue(token ?? string.Empty, out setting) && setting.Enabled)
                return setting;
            return new ConfigurationLabelSettings(token, false);
        }
    }
}
