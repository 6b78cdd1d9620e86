/*
 * Keeps the list of transactions the batch manager supports, each paired with a label, and shares
 * one instance through Manager. The constructor fills the list with six entries in a fixed order,
 * Delivery first and SAPIssueForProduction last, so any other transaction, GRPO included, is not
 * listed.
 */
using System.Collections.Generic;
using CylaLia.Tools.Documents;

namespace CylaLia.Tools.BatchManager
{
    public class BatchManagerSupported
    {
        static BatchManagerSupported _manager { get; set; }

        /// <summary>
        /// Creates the instance on first read and returns that same object afterwards, so changes
        /// to its list reach every later caller.
        /// </summary>
        public static BatchManagerSupported Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new BatchManagerSupported();
                }
                return _manager;
            }
        }
        public BatchManagerSupported()
        {
            ListSupportedTransaction = new List<KeyValuePair<TransactionWMS, string>>();
            // Labels are literal text, so InventoryTransfer shows as Inventory Transfer here even
            // though its Description is Stock Transfer.
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.Delivery, "Delivery"));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GoodsIssue, "Goods Issue"));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.InventoryTransfer, "Inventory Transfer"));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.PFPickOrder, "PF Pick Order"));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.PickAndPack, "Pick And Pack"));
            ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SAPIssueForProduction, "SAP Issue For Production"));
        }

        public List<KeyValuePair<TransactionWMS, string>> ListSupportedTransaction { get; private set; }
    }
}
