/*
 * Translates between two-letter checkpoint codes and the CheckpointType enum in both directions,
 * with each direction falling back to the checklist item when it finds no match, so any unknown
 * code comes back as "CI" after a round trip.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    public class CheckpointTypeConverter
    {
        [Log]
        public static CheckpointType Convert(string type)
        {
            // Matching is exact and case-sensitive, so "ci", "XX", an empty string or null all
            // reach the default and become ChecklistItem.
            switch (type)
            {
                case "CI":
                    return CheckpointType.ChecklistItem;
                case "QS":
                    return CheckpointType.Question;
                case "QN":
                    return CheckpointType.Quantitative;
                case "QL":
                    return CheckpointType.Qualitative;
                case "IN":
                    return CheckpointType.Inspection;
                case "MR":
                    return CheckpointType.MeterReading;
                default:
                    return CheckpointType.ChecklistItem;


            }
        }
        /// <summary>
        /// Reverses the mapping above; an enum value outside the six named members, such as an
        /// integer cast to CheckpointType, yields "CI".
        /// </summary>
        [Log]
        public static string Convert(CheckpointType type)
        {
            switch (type)
            {
                case CheckpointType.ChecklistItem:
                    return "CI";
                case CheckpointType.Question:
                    return "QS";
                case CheckpointType.Quantitative:
                    return "QN";
                case CheckpointType.Qualitative:
                    return "QL";
                case CheckpointType.Inspection:
                    return "IN";
                case CheckpointType.MeterReading:
                    return "MR";
                default:
                    return "CI";
            }
        }
    }
}
