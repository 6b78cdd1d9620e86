/*
 * Relation kinds between operations, each with a two-letter code.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2, 3, 4, 5 }, new[] { "NO", "LF", "FF", "SO", "OV" }, 1)]
    public enum OperationRelationType
    {
        // Members are declared out of numeric order, and values match codes by value, so
        // FirstFinish 3 pairs with FF.
        FirstFinish = 3,
        LastFinish = 2,
        None = 1,
        StartingOperation = 4,
        Overloading = 5
    }
}
