/*
 * Builds the row list for a warehouse selection form for one WMS transaction type. The constructor
 * stores the connection, the transaction type and the batch manager model, then loads the data at
 * once. Every warehouse returned by the query becomes a row. Where the batch manager already holds
 * settings for that warehouse under this transaction, they are copied onto the row.
 */
using CylaLia.Base.BatchManager;
using CylaLia.Connection;
using CylaLia.Tools.BatchManager;
using System.Collections.Generic;
using System.Linq;


namespace CustomCofiguration.BatchManager.Forms.ModelForm
{
    public class WarehouseSelectionFormModel
    {
        public WMSConnection _connection { get; set; }

        
        public WarehouseSelectionFormModel(WMSConnection connection, CylaLia.Tools.Documents.TransactionWMS transactionType, BatchManagerModel batchManagerModel)
        {
            ListRow = new List<WarehouseFormRowModel>();
            this._connection = connection;
            this.TransactionType = transactionType;
            this.BatchManagerModel = batchManagerModel;
            // LoadData reads TransactionType, BatchManagerModel and _connection, so it must stay
            // after these assignments.
            LoadData();
        }

        public BatchManagerModel BatchManagerModel { get; set; }

        public bool SetGlobalSettingWhs { get; set; }

        public List<WarehouseFormRowModel> ListRow;

        public CylaLia.Tools.Documents.TransactionWMS TransactionType { get; private set; }

        private void LoadData()
        {
            bool matchesTransaction(BatchManagerTransactionModel prp)
                => prp.TransactionType == TransactionType;

            // This is null when there is no batch manager model, no transaction list or no
            // matching transaction, and every row then keeps its defaults.
            var transactionModel = BatchManagerModel?.ListTransactionModel?.FirstOrDefault(matchesTransaction);

            // BinEnabled comes back as the text 'True' or 'False' so that bool.Parse below can
            // read it. For example, BinActivat 'Y' gives true and any other value gives false.
            string query = "SELECT \"WhsCode\", \"WhsName\", (CASE WHEN \"BinActivat\" = 'Y' THEN 'True' ELSE 'False' END) AS \"BinEnabled\" FROM \"OWHS\"";

            foreach (var itm in _connection.ExecuteList(query, out var resCode))
            {
                // Warehouse codes are matched ignoring case, so saved settings for "wh01" apply to
                // the database code "WH01".
                bool matchesWarehouse(BatchManagerWhsModel prp)
                    => prp.WhsCode.Equals(itm.Header["WhsCode"], System.StringComparison.InvariantCultureIgnoreCase);
                BatchManagerWhsModel res = transactionModel?.ListWhsModel?.FirstOrDefault(matchesWarehouse);


                var whsRow = new WarehouseFormRowModel()
                {
                    WhsCode = itm.Header["WhsCode"],
                    WhsName = itm.Header["WhsName"],
                    BinEnabled = bool.Parse(itm.Header["BinEnabled"])
                };
                if (res != null)
                {
                    whsRow.Selected = res.Enabled;
                    whsRow.AllBin = res.AllBin;
                    whsRow.CopyDefaultSettings = res.CopyDefaultSettings;
                    whsRow.Settings = res.Settings;
                }
                ListRow.Add(whsRow);
            }
           
        }
       
    }
}
