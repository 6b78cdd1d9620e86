/*
 * Tells a Stable reading apart from a Continous one; WeightMeasurementExtended carries this value.
 */
namespace CylaLia.Gateway.Plugin.Interfaces.Models.Weight
{
    public enum MeasurementType
    {
        Stable, Continous
    }
}
