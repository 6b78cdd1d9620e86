/*
 * Holds one row of six values passed in through the constructor. Each value can be read and
 * replaced afterwards through a matching property, with no checks or conversion.
 */
namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization.Manager
{
    public class BatchNumber
    {
        int snSysNumber;
        string snDistNumber;
        string snMnfNumber;
        string snLotNumber;
        string bnDistNumber;
        /// <summary>
        /// Stored as a double and never range-checked, so zero, negative or fractional amounts are
        /// kept exactly as given.
        /// </summary>
        double quantity;

        /// <summary>
        /// Assigns each argument to its field. Null strings are accepted and stored unchanged, and
        /// any later setter call overwrites the value.
        /// </summary>
        public BatchNumber(int snSysNumber, string snDistNumber, string snMnfNumber, string snLotNumber, string bnDistNumber, double quantity)
        {
            this.snSysNumber = snSysNumber;
            this.snDistNumber = snDistNumber;
            this.snMnfNumber = snMnfNumber;
            this.snLotNumber = snLotNumber;
            this.bnDistNumber = bnDistNumber;
            this.quantity = quantity;
        }

        public int SnSysNumber
        {
            get => snSysNumber;
            set => snSysNumber = value;
        }

        public string SnDistNumber
        {
            get => snDistNumber;
            set => snDistNumber = value;
        }

        public string SnMnfNumber
        {
            get => snMnfNumber;
            set => snMnfNumber = value;
        }

        public string SnLotNumber
        {
            get => snLotNumber;
            set => snLotNumber = value;
        }

        public string BnDistNumber
        {
            get => bnDistNumber;
            set => bnDistNumber = value;
        }

        public double Quantity
        {
            get => quantity;
            set => quantity = value;
        }
    }
}
