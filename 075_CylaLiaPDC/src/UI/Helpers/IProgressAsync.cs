/*
 * Exposes a settable AddingDocument flag and the LastDocumentAddMessage text beside it.
 */
namespace CylaLia.PDC.UI.Helpers
{
    public interface IProgressAsync
    {
        bool AddingDocument { get; set; }
        string LastDocumentAddMessage { get; set; }
    }
}
