/*
 * Defines the two flag strings marking a draft document authorized or non-authorized.
 */
namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization.Manager
{
    public class DraftDocumentAuthorizationState
    {
        public const string Authorized = "Y";
        public const string NonAuthorized = "N";
    }
}
