/*
 * Extends WeightMeasurement with an id and a MeasurementType; one constructor copies all six base
 * fields from an existing reading.
 */
namespace CylaLia.Gateway.Plugin.Interfaces.Models.Weight
{
    public class WeightMeasurementExtended : WeightMeasurement
    {
        public string WightId;

        public MeasurementType MeasurementType;

        public WeightMeasurementExtended()
        {
        }

        /// <summary>
        /// Leaves WightId null and MeasurementType at its default, Stable, so callers must set both
        /// after copying; a null measurement throws NullReferenceException.
        /// </summary>
        public WeightMeasurementExtended(WeightMeasurement measurement)
        {
            GrossWeight = measurement.GrossWeight;
            NetWeight = measurement.NetWeight;
            SerialNo = measurement.SerialNo;
            TarWeight = measurement.TarWeight;
            TimeSignature = measurement.TimeSignature;
            UoM = measurement.UoM;
        }
    }
}
