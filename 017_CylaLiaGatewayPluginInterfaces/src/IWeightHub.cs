namespace CylaLia.Gateway.Plugin.Interfaces
{
    using CylaLia.Gateway.Plugin.Interfaces.Models.Weight;
    using System.Collections.Generic;

    /// <summary>
    /// Hub contract between weighing scales and clients; readings from SendWeight go to every
    /// client, while SendStableWeight targets only the client group named by clientID.
    /// </summary>
    public interface IWeightHub
    {
        void RegisterDevices(List<WeightDefinition> devices);
        List<WeightDefinition> GetDevices();

        /// <summary>
        /// Requests a reading; the value is delivered afterwards through the send methods.
        /// </summary>
        void GetWeight(string scaleID);

        void SendWeight(string scaleID, WeightMeasurement measurement);
        /// <summary>
        /// Metoda do wysyłania wartości, jak w SendWeight ale tylko dla klienta, który wysłał żądanie zmiany statusu(klienta podajemy jako grupę definiowaną przez connectionID)
        /// </summary>
        void SendStableWeight(string scaleID,string clientID, WeightMeasurement measurement);
        void SendControlInstruction(string scaleID, ControlInstructions controlInstruction);
    }
}
