/*
 * Commands that can be sent to a scale: start or stop continuous readings, tare, or zero.
 */
namespace CylaLia.Gateway.Plugin.Interfaces.Models.Weight
{
    public enum ControlInstructions
    {
        StartContinous,
        StopContinous,
        Tare,
        Zero
    }
}
