/*
 * Shared connection settings kept as public static fields: type names for unit-test, UI, DI,
 * single sign-on and multiple-add-on connections, plus a connection string and add-on identifiers.
 */
namespace CylaLia.Core2.Connection
{
    public class ConnectionConstans
    {
        public static string UnitTestingConnectionType = "UNIT_TESTS";
        public static string UnitTestingNoConnectionType= "UNIT_TESTS_NoConnetion";

        public static string ConnectionString = "0030002C0030002C00530041005000420044005F00440061007400650076002C0050004C006F006D0056004900490056";

        public static string DevelopmentLicenceAddonIdentifier = "56455E36E48A6E8508C6F579870F13AD724CFECA4EBFC1F47A4ADF24558F9D42CC69664B9E3C7B4D52A2E28C08D922DFB5F087";
        public static string NullAddonIdentifier = null;
        /// <summary>
        /// Takes the development identifier's value once, when the type initializes, so reassigning
        /// DevelopmentLicenceAddonIdentifier later leaves this field unchanged.
        /// </summary>
        public static string DefaultAddonIdentifier = DevelopmentLicenceAddonIdentifier;
        public static bool IsAddonIdentifierEnabled = false;

        public static string UIConnectionType = "UI";
        public static string DIConnectionType = "DI";
        public static string SingleSignOnConnectionType = "SingleSignOn";
        public static string MultipleAddonsConnectionType = "MultipleAddons";
    }
}
