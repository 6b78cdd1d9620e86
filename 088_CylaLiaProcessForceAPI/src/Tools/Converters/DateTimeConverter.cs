using CylaLia.ProcessForce.API.Configuration;

namespace CylaLia.ProcessForce.API.Tools.Converters
{
    /// <summary>
    /// The company's date and time display patterns (OADM, through the connection's configuration).
    /// </summary>
    public static class DateTimeConverter
    {
        public static string GetDateFormat(string token)
        {
            return ConfigurationHolder.Configuration[token].DateFormat;
        }

        public static string GetTimeFormat(string token)
        {
            return ConfigurationHolder.Configuration[token].TimeFormat;
        }
    }
}
