/*
 * Internal IDocumentBatch implementation that only stores one base-line reference, its identifying
 * numbers and a quantity, plus an Assigned flag that stays false until a caller sets it.
 */
namespace CylaLia.ProcessForce.API.Assigners.Base
{
    internal class DocumentBatch : IDocumentBatch
    {
        private bool assigned;

        public int baseDocEntry { get; set; }
        public int baseLineNum { get; set; }
        public int LineNum { get; set; }

        public int SysNumber
        {
            get; set;
        }

        public string DistNumber
        {
            get; set;
        }

        public string MnfSerial
        {
            get; set;
        }

        public string LotNumber
        {
            get; set;
        }

        public double Qty
        {
            get; set;
        }

        /// <summary>
        /// Unlike the auto-properties, Assigned keeps its value in the explicit private field
        /// above.
        /// </summary>
        public bool Assigned { get => assigned; set => assigned = value; }
    }
}
