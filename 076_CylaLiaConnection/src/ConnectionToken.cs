/*
 * Wraps the session token string; ServerConnection looks it up in the service registry and sends
 * it as the token header.
 */
using CylaLia.Tools.Desktop;
using CylaLia.Tools.Desktop.ExceptionManager;
using OpenNETCF.IoC;

namespace CylaLia.Connection
{
    public class ConnectionToken
    {

        public ConnectionToken(string token)
        {
            Token = token;
        }

        public string Token { get; private set; }
    }
}
