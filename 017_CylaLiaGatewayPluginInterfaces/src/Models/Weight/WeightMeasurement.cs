/*
 * One scale reading: gross, net and tare weights, unit, serial number, and when it was taken.
 */
using System;

namespace CylaLia.Gateway.Plugin.Interfaces.Models.Weight
{
    public class WeightMeasurement
    {
        public double GrossWeight;
        public double NetWeight;
        public string SerialNo;
        public double TarWeight;
        public DateTime TimeSignature;
        public string UoM;
    }
}
