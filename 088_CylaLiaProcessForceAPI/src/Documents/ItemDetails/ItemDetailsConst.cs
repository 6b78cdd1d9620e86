/*
 * Holds the fixed string identifiers for each item-details section as compile-time constants, so
 * code elsewhere uses one named value per section instead of repeating the literal.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal class ItemDetailsConst
    {
        public const string Revisions = "idtRevMtx";

        public const string Attachments = "idtAttMtx";

        public const string Classifications = "idtClsMtx";

        public const string Properties = "idtPrpMtx";

        public const string Groups = "idtGrpMtx";

        public const string Phrases = "idtPhMtx";

        public const string Texts = "idtTxtMtx";

        /// <summary>
        /// Allergens, PackSizes and Ingredients begin with "mtx" rather than the "idt" prefix; keep
        /// each value exactly as it is.
        /// </summary>
        public const string Allergens = "mtxAlg";

        public const string PackSizes = "mtxPckSze";

        public const string Ingredients = "mtxIgd";

        public const string Origins = "idtOgnMtx";

        /// <summary>
        /// Unlike the others, this identifier begins with "inv".
        /// </summary>
        public const string InventoryLines = "invWhsMtx";
    }
}
