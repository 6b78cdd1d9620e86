/*
 * Four connection states; NotConnected is value 0 and the default.
 */
namespace CylaLia.PDC.Data.Model
{
    public enum AppStatus
    {
        NotConnected,
        Connecting,
        Connected,
        Disconnected,
    }
}
