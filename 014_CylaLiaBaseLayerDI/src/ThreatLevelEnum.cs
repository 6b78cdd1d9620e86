/*
 * Threat levels low, medium and high, valued implicitly 0 to 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum ThreatLevelEnum
    {
        tlLow,
        tlMedium,
        tlHigh
    }
}
