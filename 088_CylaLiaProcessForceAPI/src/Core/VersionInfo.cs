using System.Text.RegularExpressions;

namespace CylaLia.ProcessForce.API.Core
{
    /// <summary>
    /// The ProcessForce version and database version stamped on every saved object (U_PFVersion,
    /// U_PFDBVersion).
    /// </summary>
    internal static class VersionInfo
    {
        /// <summary>The add-on version, e.g. "10.0.42.1".</summary>
        internal static string AssemblyVersion
        {
            get
            {
                string addonVersion = ProcessForceVersionSettings.DatabaseSetup.AddonVersion;
                var match = Regex.Match(addonVersion, @"\((\d+(\.\d+)+)\)");
                return match.Success ? match.Groups[1].Value : addonVersion;
            }
        }

        /// <summary>
        /// The database schema version with a dot, e.g. "4.4551", as DoubleConverter writes it (which asks the SAP
        /// client's company for its separators, so a DI program cannot use it).
        /// </summary>
        internal static string DatabaseVersion => ProcessForceVersionSettings.DatabaseSetup.DatabaseVersion.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
