/*
 * Time rate units: fixed durations, time per piece, or pieces per unit of time, each in seconds,
 * minutes or hours.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    /// <summary>
    /// The last argument, 2, names FixedMinutes.
    /// </summary>
    [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
    public enum RateType
    {
        FixedSeconds = 1, 
        FixedMinutes = 2,
        FixedHours = 3, 
        SecondsPerPiece = 4,
        MinutesPerPiece = 5,
        HoursPerPiece = 6,
        PiecesPerSecond = 7,
        PiecesPerMinute = 8,
        PiecesPerHour = 9
    }
}
