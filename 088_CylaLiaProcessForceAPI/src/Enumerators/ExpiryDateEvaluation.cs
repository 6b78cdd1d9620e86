/*
 * Expiry date basis. EnumType pairs the values 1 to 6 with one-letter codes, and its third
 * argument, 5, is CurrentDate with code N.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2, 3, 4, 5,6 }, new[] { "S", "R", "E", "C", "N","Q" }, 5)]
    public enum ExpiryDateEvaluation
    {
        StartDate       = 1,
        RequiredDate    = 2,
        EndDate         = 3,
        CreateDate      = 4,
        CurrentDate     = 5,
        Query           = 6
    }
}
