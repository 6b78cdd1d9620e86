/*
 * Maps entry kinds to stored codes by position: 1 is N, 2 is R and 3 is D.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    [EnumType(new int[] { 1, 2, 3 }, new string[] { "N", "R", "D" }, 1)]
    public enum EntryType
    {
        NotSet = 1, //"N"
        Reading = 2, //"R"
        Difference = 3 //"D"
    }
}
