/*
 * Maps the two meter kinds to stored codes: 1 is E and 2 is P.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    [EnumType(new int[] { 1, 2 }, new string[] { "E", "P" }, 1)]
    public enum Meter
    {
        Effective = 1,//"E"
        Physical = 2,//"P"
    }
}
