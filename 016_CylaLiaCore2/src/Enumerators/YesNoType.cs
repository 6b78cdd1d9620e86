/*
 * The attribute pairs Yes 1 with "Y" and No 2 with "N".
 */
using CylaLia.Core2.DI.Attributes;

namespace CylaLia.Core2.Enumerators
{
    [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
    public enum YesNoType
    {
        Yes = 1,
        No = 2
    }
}
