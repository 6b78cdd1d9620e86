/*
 * Validation types with explicit values 0 to 3; None is also the default.
 */
namespace CylaLia.Tools.UDF.Enums
{
    public enum UDFValidationTypeEnum
    {
        None = 0,
        LinkedToEntities = 1,
        ValidValues = 2,
        Advanced = 3
    }
}
