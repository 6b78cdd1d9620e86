using System;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    /// <summary>
    /// Maps a confidence rating to the code stored in the database ("V", "I", "D").
    /// </summary>
    internal class ConfidenceRatingConverter
    {
        internal static string Convert(ConfidenceRating type)
        {
            switch (type)
            {
                case ConfidenceRating.Invalid:
                    return "I";
                case ConfidenceRating.Discontinuity:
                    return "D";
                default:
                    return "V";
            }
        }
    }
}
