/*
 * Carries a server's name and its type as two plain strings.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations
{
    public class ServerData
    {
        public string ServerName { get; set; }
        public string ServerType { get; set; }
    }
}
