/*
 * Rules for validating a field value (text matches, length checks, comparisons and ranges), valued
 * 0 (StartsWith) to 14 (NotBetween).
 */
namespace CylaLia.Tools.UDF.Enums
{
    public enum UDFValidationRuleEnum
    {
        StartsWith,
        EndsWith,
        Contains,
        DoesNotContain,
        LenghtEqualTo,
        LenghtGreaterThanOrEqualTo,
        LenghtLessThanOrEqualTo,
        EqualTo,
        NotEqualTo,
        LessThan,
        LessThanOrEqualTo,
        GreaterThan,
        GreaterThanOrEqualTo,
        Between,
        NotBetween
    }
}
