/*
 * Time rate kinds with implicit values 0 to 8. These match the first nine explicit values of the
 * RollUp RateType, which adds Unknown as 9.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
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
