/*
 * Identifies a document line by DocTyp, DocEntry and DocLine, all integers defaulting to zero.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.QueryModels
{
    public class GetBinLoactionForDocumentQueryModel
    {
        public int DocTyp { get; set; }

        public int DocEntry { get; set; }

        public int DocLine { get; set; }
    }
}
