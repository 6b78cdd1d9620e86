/*
 * Keeps a fixed table of transactions that can be guarded, and reads from custom configuration
 * which of them are switched on and whether, and how long, to wait. The constructor builds the
 * table first, then opens the configuration reader, filters the table by the configured names and
 * reads the flags. Each step depends on the one before it. Callers use the shared instance from
 * Manager and query it by base document type or by enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Tools.SemaphorManager
{
    public class SemaphorManager
    {
        private static SemaphorManager _semaphorManager { get; set; }
        private CustomConfigReader _config;
        /// <summary>
        /// Deferred query over SemaphorTransactions, so it runs again on every check and sees any
        /// later change to that list.
        /// </summary>
        private IEnumerable<SemaphorTransaction> _listTransactionChecked { get; set; }

        /// <summary>
        /// Lazily creates the shared instance on first read. The constructor stays public, so
        /// separate instances can still be made.
        /// </summary>
        public static SemaphorManager Manager
        {
            get
            {
                if (_semaphorManager == null)
                    _semaphorManager = new SemaphorManager();

                return _semaphorManager;
            }
        }

        public SemaphorManager()
        {
            ToSetListTransactions();
            _config = new CustomConfigReader();
            LoadTransactionChecked();
            SetProperties();
        }

        public bool StatusEnabledSemaphor { get; private set; }
        public bool StatusEnabledWaitTime { get; private set; }
        public int TimeWaitValue { get; private set; }
        public List<SemaphorTransaction> SemaphorTransactions { get; private set; }


        public bool TransactionCheckedInCustomConfig(string baseDocType)
        {
            // BaseDocType is matched ignoring case, so "supickandpack" finds the SUPickAndPack
            // entry.
            if (_listTransactionChecked.Any(prp => prp.BaseDocType.Equals(baseDocType, StringComparison.InvariantCultureIgnoreCase)))
                return true;

            return false;
        }

        public bool TransactionCheckedInCustomConfig(SemaphorTransactionEnum semaphorTransactionEnum)
        {
            if (_listTransactionChecked.Any(prp => prp.Name == semaphorTransactionEnum))
                return true;

            return false;
        }

        private void ToSetListTransactions()
        {

            SemaphorTransactions = new List<SemaphorTransaction>();

            SemaphorTransactions.Add(new SemaphorTransaction("1250000001", SemaphorTransactionEnum.InventoryTransferRequest, "Inventory Transfer Request"));
            SemaphorTransactions.Add(new SemaphorTransaction("20", SemaphorTransactionEnum.DraftGoodsReceiptPO, "Draft Goods Receipt PO"));
            SemaphorTransactions.Add(new SemaphorTransaction("15", SemaphorTransactionEnum.DraftDelivery, "Draft Delivery"));
            SemaphorTransactions.Add(new SemaphorTransaction("SUPickAndPack", SemaphorTransactionEnum.SUPickAndPack, "HU Pick and Pack"));
        }

        private void LoadTransactionChecked()
        {
            var _listTransactioNameChecked = _config.ReadValue("ManagerSemaphorTransactions").Split(';').ToList();
            // Configured names are compared exactly, with case, against the enum names.
            // "DraftDelivery;SUPickAndPack" enables those two entries, while "draftdelivery"
            // enables none.
            _listTransactionChecked = SemaphorTransactions.Where(prp => _listTransactioNameChecked.Any(pr => pr.Equals(prp.Name.ToString())));
        }

        private void SetProperties()
        {
            StatusEnabledSemaphor = _config.ReadBoolValue("ManagerSemaphorEnable");

            StatusEnabledWaitTime = _config.ReadBoolValue("ManagerSemaphorWaitTimeEnable");
            // The wait value is read only when both flags are on; otherwise it is 0.
            if (StatusEnabledWaitTime && StatusEnabledSemaphor)
            {
                int.TryParse(_config.ReadValue("ManagerSemaphorWaitTimeValue"), out int _waitValue);

                // A failed parse leaves 0, which falls back to 5 like any value outside 1 to 30:
                // "12" stays 12, while "45" or "abc" become 5.
                if (_waitValue <= 0 || _waitValue > 30)
                    _waitValue = 5;

                TimeWaitValue = _waitValue;
            }
            else
            {
                TimeWaitValue = 0;
            }
        }

        public string GetDocumentBaseType(SemaphorTransactionEnum semaphorTransactionEnum)
        {
            // Reverse lookup in the table that returns the code of the first entry with this enum
            // value.
            return SemaphorTransactions.FirstOrDefault(prp => prp.Name == semaphorTransactionEnum).BaseDocType;
        }
    }
}
