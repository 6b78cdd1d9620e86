/*
 * Three column data types, character, integer and numeric, coded CHR, INT and NUM.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2, 3 }, new[] { "CHR", "INT", "NUM" }, 1)]
    public enum SQLDatatype
    {
        Character = 1,
        Integer = 2,
        Numeric = 3
    }
}
