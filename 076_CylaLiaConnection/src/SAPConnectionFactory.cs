/*
 * Factory that produces SAPConnection objects for the given user and password.
 */
namespace CylaLia.Connection
{
    public class SAPConnectionFactory : ConnectionFactory
    {
        public override WMSConnection CreateConnection(string user, string pass)
        {
            return new SAPConnection(user, pass);
        }
    }
}
