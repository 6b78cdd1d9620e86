/*
 * Translates between one-letter codes and FollowUpSource values in both directions. Any unmatched
 * input in either direction becomes the header source.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    [Log("detailed")]
    class FollowUpSourceConverter
    {
        internal static FollowUpSource Convert(string type)
        {
            switch (type)
            {
                case "F":
                    return FollowUpSource.Findings;
                case "V":
                    return FollowUpSource.Values;
                case "A":
                    return FollowUpSource.AspectPoint;
                // Unrecognised input, including null or empty, reads as Header rather than
                // failing; "X" gives Header, which converts back to "H".
                default:
                    return FollowUpSource.Header;
            }
        }
        internal static string Convert(FollowUpSource type)
        {
            switch (type)
            {
                case FollowUpSource.Findings:
                    return "F";
                case FollowUpSource.Values:
                    return "V";
                case FollowUpSource.AspectPoint:
                    return "A";
                default:
                    return "H";
            }
        }
    }
}
