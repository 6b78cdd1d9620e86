/*
 * Holds the semaphore settings read from custom configuration for one server and database. Manager
 * keeps one instance per server/database pair in the RootWorkItem item registry, so configuration
 * is read once per pair. The constructor builds the fixed list of supported transactions, filters
 * it by the names enabled in configuration, and then reads the enable flags and the wait time. The
 * public checks then answer from that filtered set.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Connection;
using CylaLia.Tools.CustomConfig;
using CylaLia.Tools.SemaphorManager;
using OpenNETCF.IoC;

namespace CylaLia.Base.Managers
{
    public class SemaphorManager
    {
        private ICustomConfigReaderDB _config;
        public static SemaphorManager Manager(WMSConnection conn)
        {
            if (conn == null)
            {
                // With no connection, a new unregistered instance is built on every call, and its
                // constructor is given a null connection.
                return new SemaphorManager(null);
            }
            if (!RootWorkItem.Items.Contains($"SemaphorManager_{conn.ServerName}_{conn.DatabaseName}"))
            {
                RootWorkItem.Items.Add(new SemaphorManager(conn), $"SemaphorManager_{conn.ServerName}_{conn.DatabaseName}");
            }
            return RootWorkItem.Items.Get<SemaphorManager>($"SemaphorManager_{conn.ServerName}_{conn.DatabaseName}");
        }
        public SemaphorManager(WMSConnection conn)
        {
            _config = CustomConfig.CustomConfigurationManager.GetReader(conn);
            // Must run before LoadTransactionChecked, whose filter reads SemaphorTransactions.
            ToSetListTransactions();
            LoadTransactionChecked();
            SetProperties();
        }
        public bool StatusEnabledSemaphor { get; private set; }
        public bool StatusEnabledWaitTime { get; private set; }
        public int TimeWaitValue { get; private set; }

        public List<SemaphorTransaction> SemaphorTransactions { get; private set; }

        /// <summary>
        /// Holds a deferred LINQ query over SemaphorTransactions rather than a stored list, so it
        /// is re-evaluated on every Any call.
        /// </summary>
        private IEnumerable<SemaphorTransaction> _listTransactionChecked { get; set; }

        #region METHOD FOR SENDING THE DATA

        /// <summary>
        /// Matches on the base document type without regard to case, so "1250000001" or
        /// "suPickAndPackSalesOrder" both match when their transaction is enabled.
        /// </summary>
        public bool TransactionCheckedInCustomConfig(string baseDocType)
        {
            if (_listTransactionChecked.Any(prp => prp.BaseDocType.Equals(baseDocType, System.StringComparison.InvariantCultureIgnoreCase)))
            {
                return true;
            }
            return false;
        }
        public bool TransactionCheckedInCustomConfig(SemaphorTransactionEnum semaphorTransactionEnum)
        {
            if (_listTransactionChecked.Any(prp => prp.Name == semaphorTransactionEnum))
            {
                return true;
            }
            return false;
        }
        public string GetDocumentBaseType(SemaphorTransactionEnum semaphorTransactionEnum)
        {
            return SemaphorTransactions.FirstOrDefault(prp => prp.Name == semaphorTransactionEnum).BaseDocType;
        }
        #endregion
        #region PRIVATE METHOD
        private void ToSetListTransactions()
        {
            SemaphorTransactions = new List<SemaphorTransaction>();
            SemaphorTransactions.Add(new SemaphorTransaction("1250000001", SemaphorTransactionEnum.InventoryTransferRequest, "Inventory Transfer Request"));
            SemaphorTransactions.Add(new SemaphorTransaction("SUPickAndPackSalesOrder", SemaphorTransactionEnum.SUPickAndPackFromSalesOrder, "SU Pick and Pack from Sales Order"));
            SemaphorTransactions.Add(new SemaphorTransaction("SUPickAndPackTransferReq", SemaphorTransactionEnum.SUPickAndPack, "SU Pick and Pack from Transfer Request"));
        }
        private void LoadTransactionChecked()
        {
            // The setting is a semicolon list of enum names compared by exact, case-sensitive
            // string equality with ToString(). For example,
            // "InventoryTransferRequest;SUPickAndPack" enables the first and third entries, and
            // "suPickAndPack" enables none.
            List<string> _listTransactioNameChecked = _config.ReadValue("ManagerSemaphorTransactions").Split(';').ToList();
            _listTransactionChecked = SemaphorTransactions.Where(prp => _listTransactioNameChecked.Any(pr => pr.Equals(prp.Name.ToString())));
        }
        private void SetProperties()
        {
            StatusEnabledSemaphor = _config.ReadBoolValue("ManagerSemaphorEnable");
            StatusEnabledWaitTime = _config.ReadBoolValue("ManagerSemaphorWaitTimeEnable");
            // A wait time is kept only when both switches are on; otherwise TimeWaitValue is 0.
            if (StatusEnabledWaitTime && StatusEnabledSemaphor)
            {
                int time;
                // A value that fails to parse leaves time at 0, which the range check below then
                // replaces.
                int.TryParse(_config.ReadValue("ManagerSemaphorWaitTimeValue"), out time);
                // Values from 1 to 30 are kept as read. Anything else becomes 5, so "12" gives 12,
                // while "45", "0" or "abc" give 5.
                if (time <= 0 || time > 30)
                {
                    time = 5;
                }
                TimeWaitValue = time;
            }
            else
            {
                TimeWaitValue = 0;
            }
        }
        #endregion
    }
}
