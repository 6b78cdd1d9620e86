/*
 * Declares hub operations to register and list scale definitions, request a reading, and send
 * readings or control instructions, each keyed by a string scale id.
 */
using CylaLia.Gateway.Plugin.Interfaces.Models.Weight;
using System.Collections.Generic;

namespace CylaLia.Proxy.Plugin.Interfaces
{
    public interface IWeightHub
    {
        void RegisterDevices(List<WeightDefinition> devices);

        List<WeightDefinition> GetDevices();

        void GetWeight(string scaleID);

        void SendWeight(string scaleID, WeightMeasurement measurement);

        /// <summary>
        /// Unlike SendWeight, it also takes a client id.
        /// </summary>
        void SendStableWeight(string scaleID, string clientID, WeightMeasurement measurement);

        void SendControlInstruction(string scaleID, ControlInstructions controlInstruction);
    }
}
