#pragma warning disable 1591
namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Values start at 1, so 0 is not a valid option.
    /// </summary>
    public enum ClosingOptionEnum
    {
        // open and close periods by the current system date
        coByCurrentSystemDate = 1,
        // open and close periods by the original document date
        coByOriginalDocumentDate = 2,
        // open and close periods by a specified date that is entered in the period status selection screen
        coBySpecifiedDate = 3
    }
}
