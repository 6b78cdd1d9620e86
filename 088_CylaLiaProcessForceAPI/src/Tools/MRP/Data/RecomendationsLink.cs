/*
 * Describes one document line that a recommendation links to, identified by DocEntry, LineNum and
 * DocType, with the item, revision, linked inventory quantity and the same classification, project
 * and OcrCode fields that Recomendations carries.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class RecomendationsLink: IRecomendationsLink
    {
        public int DocEntry { get; set; }

        public string IdentifierName { get; set; }

        public string U_SourceRecCode { get; set; }

        public decimal InverntoryQty { get; set; }

        public int LineNum { get; set; }

        public string DocType { get; set; }

        public string ItemCode { get; set; }

        public string RevisionCode { get; set; }

        public string Classification { get; set; }

        public string Project { get; set; }

        public string OcrCode { get; set; }

        public string OcrCode2 { get; set; }

        public string OcrCode3 { get; set; }

        public string OcrCode4 { get; set; }

        public string OcrCode5 { get; set; }

    }
}
