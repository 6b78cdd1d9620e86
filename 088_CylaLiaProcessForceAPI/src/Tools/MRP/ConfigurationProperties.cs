/*
 * Mutable settings holder exposing a single U_Period value of type MRPPeriod.
 */
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Tools.MRP
{
    public class ConfigurationProperties
    {
        public MRPPeriod U_Period { get; set; }
    }
}
