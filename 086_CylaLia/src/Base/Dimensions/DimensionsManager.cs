/*
 * Stores and runs per-transaction SQL queries that compute a dimension value for a document line.
 * The queries live in the custom configuration under a key built from the transaction and the
 * dimension type. SaveSQLValue writes a query and GetSQLValue reads it back, while
 * ReadDimensionValue renders the stored query against a line and runs it as a scalar. A shared
 * instance is reached through Manager, and ListTransaction holds the eight listed transactions
 * paired with their enum descriptions.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Tools;
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.Tools.SQL;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.Dimensions;
using System.Collections.Generic;
using System.Net.Http;

namespace CylaLia.Base.Dimensions
{
    public class DimensionsManager
    {
        public List<KeyValuePair<TransactionWMS, string>> ListTransaction { get; private set; }
        private static DimensionsManager _manager { get; set; }
        /// <summary>
        /// Creates the instance on first access and returns the same one afterwards.
        /// </summary>
        public static DimensionsManager Manager { get { if (_manager == null) { _manager = new DimensionsManager(); } return _manager; } }
        public DimensionsManager()
        {
            ListTransaction = new List<KeyValuePair<TransactionWMS, string>>();
            ListTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GoodsReceiptPO, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.GoodsReceiptPO)));
            ListTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GoodsReturn, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.GoodsReturn)));
            ListTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.Deliveries, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.Deliveries)));
            ListTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.ARReturn, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ARReturn)));
            ListTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.StockTransfer, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.StockTransfer)));
            ListTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.InventoryCounting, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.InventoryCounting)));
            ListTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.InventoryExit, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.InventoryExit)));
            ListTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.InventoryEntry, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.InventoryEntry)));

        }
        private string PreparigKeySettingsValue(TransactionWMS transactionWMS, DimensionsTypeEnum dimensionsTypeEnum)
        {
            // For Deliveries the key is DimensionsSQLDeliveries followed by the dimension type's
            // name. Save and read build the same key, so each pair of transaction and type has
            // exactly one setting.
            return $"DimensionsSQL{transactionWMS.ToString()}{dimensionsTypeEnum.ToString()}";
        }
        public void SaveSQLValue(WMSConnection conn, TransactionWMS transactionWMS, DimensionsTypeEnum dimensionsTypeEnum, string valueSQL)
        {
            var keyValue = PreparigKeySettingsValue(transactionWMS, dimensionsTypeEnum);
            var writer = Base.CustomConfig.CustomConfigurationManager.GetWriter(conn);
            writer.SetValue(keyValue, valueSQL);
            writer.Update();
        }
        public string GetSQLValue(WMSConnection conn, TransactionWMS transactionWMS, DimensionsTypeEnum dimensionsTypeEnum)
        {
            var keyValue = PreparigKeySettingsValue(transactionWMS, dimensionsTypeEnum);
            return Base.CustomConfig.CustomConfigurationManager.GetReader(conn).ReadValue(keyValue);
        }
        public string ReadDimensionValue(WMSConnection conn, SubBusinessItemContainer line, TransactionWMS transactionWMS, DimensionsTypeEnum dimensionsType)
        {
            // An empty or missing stored query returns "" before the line is touched.
            var sql = Manager.GetSQLValue(conn, transactionWMS, dimensionsType);
            if (string.IsNullOrEmpty(sql)) return "";
            // ObjType is written into the caller's line before rendering, so the line keeps this
            // value afterwards. The number comes from ParserTransactionWMS.ToSAPTransaction.
            line["ObjType"] = (int)ParserTransactionWMS.ToSAPTransaction(transactionWMS);
            // The stored text goes through SQLTools.Manager.GetSQLQuery with an empty
            // BusinessItem, the line and its user fields, and the resulting SQL is run for a
            // single string.
            sql = SQLTools.Manager.GetSQLQuery(conn, sql, new BusinessItem(), null, line, line.UserFields);
            return conn.ExecuteScalar<string>(sql);
        }
    }
}
