/*
 * Maps meter reading statuses between two-letter codes and the MeterReadingStatus enum, in both
 * directions, through two Convert overloads. The five known codes each pair with one enum value,
 * so a round trip returns the input for them.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    public class MeterReadingStatusConverter
    {
        public static MeterReadingStatus Convert(string type)
        {
            switch (type)
            {
                case "ST":
                    return MeterReadingStatus.Started;
                case "CA":
                    return MeterReadingStatus.Calculated;
                case "PR":
                    return MeterReadingStatus.Propagated;
                case "CL":
                    return MeterReadingStatus.Closed;
                case "CN":
                    return MeterReadingStatus.Canceled;
                // Anything unmatched becomes Started, including null and different letter case:
                // "st" fails the case-sensitive match.
                default:
                    return MeterReadingStatus.Started;
            }
        }

        public static string Convert(MeterReadingStatus type)
        {
            switch (type)
            {
                case MeterReadingStatus.Started:
                    return "ST";
                case MeterReadingStatus.Calculated:
                    return "CA";
                case MeterReadingStatus.Propagated:
                    return "PR";
                case MeterReadingStatus.Closed:
                    return "CL";
                case MeterReadingStatus.Canceled:
                    return "CN";
                // A value outside the five named members, such as a cast integer, gives "ST".
                default:
                    return "ST";
            }
        }
    }
}
