/*
 * Internal rate units: a fixed time in seconds, minutes or hours, a time per piece, or pieces per
 * time unit.
 */
namespace CylaLia.ProcessForce.API.Costing.Data
{
  internal enum RateType
  {
    FixedSeconds,
    FixedMinutes,
    FixedHours,
    SecondsPerPiece,
    MinutesPerPiece,
    HoursPerPiece,
    PiecesPerSecond,
    PiecesPerMinute,
    PiecesPerHour
  }
}
