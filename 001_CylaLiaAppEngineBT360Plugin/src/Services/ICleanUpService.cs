/*
 * Declares one clean-up call that takes a whole number of minutes and returns a bool.
 */
namespace CylaLia.AppEngine.BT360Plugin.Services
{
    public interface ICleanUpService
    {
        bool CleanUp(int minute);
    }
}
