/*
 * Contract for a weight-scale client. Callers subscribe to the two reading events, send tare,
 * zero, stable-weight and start/stop read commands, and list devices. Every command returns void,
 * so readings come back only through the events.
 */
using System.Collections.Generic;
using CylaLia.Gateway.Plugin.Interfaces.Models.Weight;

namespace CylaLia.Tools.Common.WeightScale
{
    public interface IWeightScaleService
    {
        event WeightMeasurmentReaded WeightReaded;

        event WeightMeasurmentReaded WeightStableReaded;
        List<WeightDefinition> GetDevices();

        void Disconnect();

        void Tare();

        void Zero();

        void GetStableWeight();
        /// <summary>
        /// Connected -> GWT Server
        /// </summary>
        bool Connected { get; set; }

        void StartRead();

        void StopRead();
    }

    /// <summary>
    /// The handler receives the id of the reporting scale together with the measurement.
    /// </summary>
    public delegate void WeightMeasurmentReaded(string scaleId, WeightMeasurement e);

}
