/*
 * Defines the three enums a counter scheme uses for its type, unit of measure and QC document.
 * Each has an attribute that pairs values and codes in matching order.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.CounterScheme
{
    [EnumType(new[] { 1, 2, 3, 4, 5 }, new[] { "OCC", "ATP", "ASD", "BED", "BID"})]
    public enum CounterSchemeType
    {
        Occurrences = 1,
        AfterTimePeriod = 2,
        AfterSpecificDate = 3,
        BeforeExpiryDate = 4,
        BeforeInspectionDate = 5,
    }

    /// <summary>
    /// Seven values map to seven one-letter codes, so a new member needs an entry in both arrays.
    /// </summary>
    [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { "T", "B", "S", "I", "D", "W", "M" } )]
    public enum CounterSchemeUoMType
    {
        Transaction = 1,
        BatchNo = 2,
        SerialNo = 3,
        InventoryUoM = 4,
        Day = 5,
        Week = 6,
        Month = 7,
    }

    [EnumType(new[] { 1, 2 }, new[] { "QT", "QP" })]
    public enum CounterSchemeQcDocument
    {
        QualityControlTest = 1,
        QualityControlPool = 2
    }
}
