/*
 * Settable data holder for host, port, protocol, Pulk and remark values, with Active and Locked
 * flags and no behavior.
 */
namespace CylaLia.License.Client.Models
{
    public class MessageInfo
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Protocol { get; set; }
        public string Pulk { get; set; }
        public string Remark { get; set; }
        public bool Active { get; set; }
        public bool Locked { get; set; }
    }
}
