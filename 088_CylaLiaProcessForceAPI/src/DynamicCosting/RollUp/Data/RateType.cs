namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal enum RateType
    {
        /// <summary>
        /// Fixed kinds count time, PerPiece kinds scale time by quantity, and Pieces kinds are
        /// rates. For example, 2 minutes per piece for 10 pieces is 20 minutes.
        /// </summary>
        FixedSeconds        = 0,    // no of seconds
        FixedMinutes        = 1,    // no of minutes
        FixedHours          = 2,    // no of hours
        SecondsPerPiece     = 3,    // no of seconds per piece
        MinutesPerPiece     = 4,    // no of minutes per piece
        HoursPerPiece       = 5,    // no of hours per piece
        PiecesPerSecond     = 6,    // no of pieces per second
        PiecesPerMinute     = 7,    // no of pieces per minute
        PiecesPerHour       = 8,     // no of pieces per hour
        /// <summary>
        /// Unknown is 9, after the nine real rates.
        /// </summary>
        Unknown             = 9
    }
}
