/*
 * Declares one string constant, "itemCodes"; the class has no behavior.
 */
namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization
{
    class DraftDocumentAuthorizationConst
    {
        public const string ItemCodes = "itemCodes";
    }
}
