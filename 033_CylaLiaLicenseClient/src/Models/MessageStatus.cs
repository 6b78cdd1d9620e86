/*
 * Status codes numbered 0 to 4, with msOK as the zero default.
 */
namespace CylaLia.License.Client.Models
{
    public enum MessageStatus
    {
        msOK = 0 , msNotActive = 1,msReachedNumberOfCopies = 2 , msNotResponsePulk = 3, msError = 4
    }
}
