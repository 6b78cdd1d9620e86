/*
 * Plain data holders for batch-manager configuration, nested as a transaction type over warehouse
 * models over bin models, where each warehouse and each bin carries its own settings object and
 * copy flags.
 */
using System.Collections.Generic;

using CylaLia.Tools.BatchManager.Settings;
using CylaLia.Tools.Documents;

namespace CylaLia.Tools.BatchManager
{
    public class BatchManagerBinModel
    {
        public string BinCode { get; set; }
        public bool Enabled { get; set; }
        public bool CopyWhsSettings { get; set; }
        public bool CopyDefaultSettings { get; set; }
        public SettingBatchManager Settings { get; set; }
    }

    public class BatchManagerTransactionModel
    {
        public TransactionWMS TransactionType { get; set; }
        /// <summary>
        /// The class does not create this list, so it is null until a caller assigns it;
        /// ListBinModel behaves the same way.
        /// </summary>
        public List<BatchManagerWhsModel> ListWhsModel { get; set; }
    }

    public class BatchManagerWhsModel
    {
        public string WhsCode { get; set; }
        public bool Enabled { get; set; }
        public bool BinEnabled { get; set; }
        public bool AllBin { get; set; }
        public bool CopyDefaultSettings { get; set; }
        public SettingBatchManager Settings { get; set; }
        public List<BatchManagerBinModel> ListBinModel { get; set; }
    }
}
