/*
 * Translates meter-reading entry types between single-letter string codes and the EntryType enum
 * in both directions; the two Convert overloads are independent and share no state.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    [Log]
    public class EntryTypeConverter
    {
        public static API.Documents.PlantMaintenance.MeterReading.EntryType Convert(string type)
        {
            switch (type)
            {
                case "R":
                    return Documents.PlantMaintenance.MeterReading.EntryType.Reading;
                case "D":
                    return Documents.PlantMaintenance.MeterReading.EntryType.Difference;
                // Any other code, including null or a lowercase "r" (the switch compares
                // case-sensitively), falls here and yields NotSet.
                default:
                    return Documents.PlantMaintenance.MeterReading.EntryType.NotSet;
            }
        }

        public static string Convert(API.Documents.PlantMaintenance.MeterReading.EntryType type)
        {
            switch (type)
            {
                case Documents.PlantMaintenance.MeterReading.EntryType.Reading:
                    return "R";
                case Documents.PlantMaintenance.MeterReading.EntryType.Difference:
                    return "D";
                // NotSet and undefined enum values become "N", so an unknown code such as "X"
                // comes back as "N" after a round trip.
                default:
                    return "N";
            }
        }
    }
}
