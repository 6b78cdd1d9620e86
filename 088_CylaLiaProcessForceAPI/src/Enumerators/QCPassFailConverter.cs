/*
 * Maps quality-control pass/fail statuses to single-letter codes (P, F, N) and back. Anything
 * unmatched falls back to T in one direction and to ToBeDeterminate in the other, so only the
 * three named statuses round-trip.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Enumerators
{
    public class QCPassFailConverter
    {
        internal static string Convert(PassFailType status)
        {
            switch (status)
            {
                case PassFailType.Passed:
                    return "P";

                case PassFailType.Failed:
                    return "F";

                case PassFailType.NotAffect:
                    return "N";

                default:
                    return "T";
            }
        }

        internal static PassFailType Convert(string status)
        {
            switch (status)
            {
                case "P":
                    return PassFailType.Passed;

                case "F":
                    return PassFailType.Failed;

                case "N":
                    return PassFailType.NotAffect;

                // The match is exact and case-sensitive, so null, lowercase, unknown codes and the
                // T written above all land here.
                default:
                    return PassFailType.ToBeDeterminate;
            }
        }
    }
}
