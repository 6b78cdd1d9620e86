/*
 * Five status values, with msOK first so it is the default zero value.
 */
namespace CylaLia.License.Data.Models.Plugin
{
    public enum MessageStatus_
    {
        msOK,
        msNotActive,
        msReachedNumberOfCopies,
        msNotResponsePulk,
        msError
    }
}
