/*
 * Names the scale operations as fixed numbers, where None is zero and so the enum's default value.
 */
namespace CylaLia.Scales.Radwag
{
    public enum CurrentAction
    {
        None = 0,
        EnableContinuesReading = 1,
        ContinuesReading = 2,
        DisableContinuesReading = 3,
        Zeroing = 4,
        Tare = 5,
        TareValue = 6
    }
}
