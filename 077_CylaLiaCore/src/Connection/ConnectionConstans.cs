/*
 * Shared static values naming the connection kinds and add-on identifiers used by the connection
 * code.
 */
namespace CylaLia.Core.Connection
{
    public class ConnectionConstans
    {
        public ConnectionConstans()
        {
        }
        /// <summary>
        /// These are mutable static fields, not constants, so any caller can reassign them at run
        /// time.
        /// </summary>
        public static string UnitTestingConnectionType = "UNIT_TESTS";
        public static string UnitTestingNoConnectionType = "UNIT_TESTS_NoConnetion";
        public static string ConnectionString = "0030002C0030002C00530041005000420044005F00440061007400650076002C0050004C006F006D0056004900490056";
        public static string DevelopmentLicenceAddonIdentifier = "YOUR_ADDON_IDENTIFIER";
        public static string NullAddonIdentifier = null;
        /// <summary>
        /// Static initializers run in textual order, so this copies the value set above;
        /// reassigning DevelopmentLicenceAddonIdentifier later does not change this field.
        /// </summary>
        public static string DefaultAddonIdentifier = DevelopmentLicenceAddonIdentifier;
        public static bool IsAddonIdentifierEnabled = false;
        public static string UIConnectionType = "UI";
        public static string DIConnectionType = "DI";
        public static string SingleSignOnConnectionType = "SingleSignOn";
        public static string MultipleAddonsConnectionType = "MultipleAddons";

    }
}
