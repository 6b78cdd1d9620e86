/*
 * Nine rate forms coded 1 to 9, in three groups of three: fixed time, time per piece, and pieces
 * per time.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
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
        PiecesPerHour = 9,
    }
}
