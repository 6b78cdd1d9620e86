/*
 * Translates between two-letter codes and InspectionReadingStatus values in both directions.
 * Anything unrecognised counts as started.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    public class InspectionReadingStatusConverter
    {
        [Log("extreeme")]
        public static InspectionReadingStatus Convert(string type)
        {
            switch (type)
            {
                case "ST":
                    return InspectionReadingStatus.Started;
                case "CL":
                    return InspectionReadingStatus.Closed;
                // Null, empty or unknown codes fall back to Started, so "XX" reads as Started and
                // is written back as "ST".
                default:
                    return InspectionReadingStatus.Started;
            }
        }
        [Log("extreeme")]
        public static string Convert(InspectionReadingStatus type)
        {
            switch (type)
            {
                case InspectionReadingStatus.Started:
                    return "ST";
                case InspectionReadingStatus.Closed:
                    return "CL";
                default:
                    return "ST";
            }
        }
    }
}
