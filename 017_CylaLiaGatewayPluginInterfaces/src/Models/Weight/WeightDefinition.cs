/*
 * Describes one scale as plain public fields on a BaseProxyObject; lists of these objects go
 * through IWeightHub.RegisterDevices and GetDevices.
 */
using System;

namespace CylaLia.Gateway.Plugin.Interfaces.Models.Weight
{
    public class WeightDefinition : BaseProxyObject
    {
        public string Name;
        public string BarCode;
        public string Localization;
        public string Tolerance;
        public string Range;
        /// <summary>
        /// Internal, so only this assembly can change it; it starts as false.
        /// </summary>
        internal bool InContinousMode = false;
        public int SessionLifetime;

        public WeightDefinition() : base() { }
    }
}
