/*
 * Extension error response: stop 0, ignore 1, prompt 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoExtensionErrorActionEnum
    {
        eeaStop = 0,
        eeaIgnore = 1,
        eeaPrompt = 2,
    }
}
