/*
 * Holds a pulk value and a port number as public fields.
 */
namespace CylaLia.LicenseServer.API.Managers.Plugin
{
    public class PluginKey
    {
        public string pulk;
        public int port;
        public PluginKey() {}
    }
}
