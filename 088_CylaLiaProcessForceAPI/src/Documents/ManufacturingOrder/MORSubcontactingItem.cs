/*
 * Bundles five plain values for one subcontracting item: item code, description, MOR line number,
 * purchase document number and document type.
 */
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    public class MORSubcontactingItem
    {
        public string ItemCode { get; set; }
        public string Description { get; set; }
        public int MORLineNum { get; set; }
        public int PurchaseDocNum { get; set; }
        public string DocumentType { get; set; }

        /// <summary>
        /// Copies each argument unchanged and checks none, so null strings or zero numbers are
        /// stored as given and stay settable afterwards.
        /// </summary>
        public MORSubcontactingItem(string itemCode,string description,int morLineNum,int purchaseDocNum,string documentType)
        {
            ItemCode = itemCode;
            Description = description;
            MORLineNum = morLineNum;
            PurchaseDocNum = purchaseDocNum;
            DocumentType = documentType;
        }
    }
}
