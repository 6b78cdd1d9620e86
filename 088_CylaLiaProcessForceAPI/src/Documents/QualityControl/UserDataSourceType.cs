/*
 * Lists user data source kinds; Unknown = 0 is the value an unassigned field of this enum holds by
 * default.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
    public enum UserDataSourceType
    {
        Unknown = 0,
        TestProperty = 1,
        ItemProperty = 2,
        ItemOrResource = 3,
        Defect = 4,
        Word = 5,
        Reason = 6
    }
}
