/*
 * Resolves the session and translator for a WMSConnection. Sessions come from a SessionManager
 * registered in the OpenNETCF IoC root work item under a key built from server and database name.
 */
using CylaLia.Connection;
using CylaLia.Tools.Translations;

namespace CylaLia.Base.Extensions
{
    public static class ConnectionExtensions
    {
        public static Session.WMSSession WMSSession(this WMSConnection conn, string clientToken)
        {
            return OpenNETCF.IoC.RootWorkItem.Items.Get<Session.SessionManager>($"SessionManager_{conn.ServerName}_{conn.DatabaseName}").Get(clientToken);
        }
        public static Translator Translator(this WMSConnection connection)
        {
            // A null connection falls back to the "en" translator.
            if (connection == null)
                return TranslatorFactory.GetTranslator("en");
            return TranslatorFactory.GetTranslator(CylaLia.Configuration.WMSConfigurationHelper.Manager.GetUserLanguager(connection.ServerName, connection.DatabaseName, connection.WMSUserName));
        }
    }
}
