/*
 * Yes is 1 and No is 2, coded Y and N; the last argument names No.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new int[] { 1, 2 }, new[] { "Y", "N" }, 2)]
    public enum YesNoType
    {
        Yes = 1,
        No = 2
    }
}
