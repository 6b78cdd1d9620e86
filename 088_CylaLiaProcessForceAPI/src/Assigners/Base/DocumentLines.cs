/*
 * Internal IDocumentLine implementation that only holds one line's item, warehouse, quantity and
 * keys, plus an Assigned flag that starts false.
 */
namespace CylaLia.ProcessForce.API.Assigners.Base
{
    internal class DocumentLines : IDocumentLine
    {
        private bool assigned;

        public string ItemCode { get; set; }
        public string WhsCode { get; set; }
        public double Qty { get; set; }
        public int LineNum { get; set; }
        public int DocEntry { get; set; }
        public string MngType { get; set; }

        /// <summary>
        /// Reads and writes the private assigned field.
        /// </summary>
        public bool Assigned { get => assigned; set => assigned = value; }
    }
}
