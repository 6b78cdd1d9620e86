/*
 * Resolves the local host name through DNS once, in the constructor, and keeps the first
 * InterNetwork (IPv4) address as text; ServerConnection sends it as the addressIPv4 header.
 */
using System.Net;
using System.Net.Sockets;

namespace CylaLia.Connection
{
    public class ConnectionAdressIP
    {
        public ConnectionAdressIP()
        {
            AddressIPv4 = GetLocalAddressIPv4();
        }
        public string AddressIPv4 { get; private set; }

        private string GetLocalAddressIPv4()
        {
            foreach (var ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }

            // With no IPv4 entry this message becomes AddressIPv4 and is sent as the header value.
            return "Did Not Find IPv4 Adress";
        }
    }
}
