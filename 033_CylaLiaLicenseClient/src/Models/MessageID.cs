/*
 * Plain data holder pairing a port number with message and protocol strings.
 */
namespace CylaLia.License.Client.Models
{
    public class MessageID
    {
        public int port;
        public string message;
        public string protocol;
    }
}
