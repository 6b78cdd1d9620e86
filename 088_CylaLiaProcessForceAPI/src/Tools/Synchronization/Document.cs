/*
 * Holds one document row as settable properties: id, row number, item code, quantity and a related
 * id, with constructors for different subsets.
 */
namespace CylaLia.ProcessForce.API.Tools.Synchronization
{
    class Document
    {
        public int Id { get; set; }

        public int RowNo { get; set; }

        public string ItemCode { get; set; }

        public double Quantity { get; set; }

        public int RelatedId { get; set; }
        
        public Document()
        {
            Id = 0;
            RowNo = 0;
            ItemCode = "";
            Quantity = 0;
            RelatedId = 0;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so ItemCode starts as an empty string rather
        /// than null.
        /// </summary>
        public Document(int id) : this()
        {
            this.Id = id;
        }

        /// <summary>
        /// Does not chain to this(), so RelatedId keeps the int default of 0, and ItemCode is
        /// whatever is passed, null included.
        /// </summary>
        public Document(int id, int rowNo, string itemCode, double quantity)
        {
            this.Id = id;
            this.RowNo = rowNo;
            this.ItemCode = itemCode;
            this.Quantity = quantity;
        }

        public Document(int id, int rowNo, string itemCode, double quantity, int relatedId)
        {
            this.Id = id;
            this.RowNo = rowNo;
            this.ItemCode = itemCode;
            this.Quantity = quantity;
            this.RelatedId = relatedId;
        }
    }
}
