/*
 * Builds the settings for one configurable lookup query used by the storage-unit goods receipt
 * transaction. The caller passes a connection and a query type. The method starts from the base
 * parameters and then applies that type's required result columns, bind column and extra
 * parameters. It also loads the filter parameters and SQL text stored for that transaction and
 * type, and names the resource the lookup is tied to. Each call creates a fresh model, so nothing
 * is shared between calls.
 */
using System.Collections.Generic;
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.Tools.ExtraFieldSQL;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {

        /// <summary>
        /// Returns a new model on every call. The connection is used only for the two configuration
        /// reads inside each case, so a query type not handled below never touches it.
        /// </summary>
        public CustomQueryModel GetGRPOSUQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            CustomQueryModel model = new CustomQueryModel();
            // Runs before the switch, so every case's settings are applied on top of whatever the
            // base parameters put on the model.
            AddBaseParameters(model);
            // There is no default branch. A query type not listed here returns a model with only
            // the base parameters, and with TransactionWMS, QueryTypeEnum, BindField, SQLValue and
            // ResourceName left at whatever CustomQueryModel starts with.
            switch (queryType)
            {
                // The plain warehouse lookup adds no parameters of its own beyond the base ones.
                case QueryTypeEnum.SUWarehouse:
                    model.TransactionWMS = TransactionWMS.GoodsReceiptStorageUnit;
                    model.QueryTypeEnum = QueryTypeEnum.SUWarehouse;
                    // Each required field pairs a column name with a description. In every case
                    // the BindField is the name of one of that case's required fields, here
                    // WhsCode. Keep that pairing when adding a case.
                    model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    model.BindField = "WhsCode";
                    // Every case below sets the same count of 4.
                    model.CountAvailableFields = 4;
                    // Both configuration reads are keyed by the same transaction and query type as
                    // the model itself. This keeps the stored filters and SQL matched to the case
                    // that was chosen.
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.SUWarehouse);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.SUWarehouse);
                    model.ResourceName = "WarehouseList";
                    break;
                case QueryTypeEnum.SUBin:
                    model.TransactionWMS = TransactionWMS.GoodsReceiptStorageUnit;
                    model.QueryTypeEnum = QueryTypeEnum.SUBin;
                    // Bin lookups require three columns: the bin's AbsEntry, its BinCode and the
                    // quantity on hand. The model binds on BinCode.
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    model.BindField = "BinCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.SUBin);
                    // The bin lookup exposes five parameters, covering the document series, the
                    // base document and line, the warehouse and the item.
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.SUBin);
                    model.ResourceName = "BinLocationListForWarehouse";
                    break;
                // InventoryPosting and InventoryPostingWMS set the same fields and the same three
                // parameters. They differ only in the query type used as the configuration key and
                // in the resource name.
                case QueryTypeEnum.InventoryPosting:
                    model.TransactionWMS = TransactionWMS.GoodsReceiptStorageUnit;
                    model.QueryTypeEnum = QueryTypeEnum.InventoryPosting;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    model.BindField = "ItemCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.InventoryPosting);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.InventoryPosting);
                    model.ResourceName = "AddNewInventoryItemListPF";
                    break;
                case QueryTypeEnum.InventoryPostingWMS:
                    model.TransactionWMS = TransactionWMS.GoodsReceiptStorageUnit;
                    model.QueryTypeEnum = QueryTypeEnum.InventoryPostingWMS;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    model.BindField = "ItemCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.InventoryPostingWMS);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.InventoryPostingWMS);
                    model.ResourceName = "AddNewInventoryItemListSAP";
                    break;
                // This type exposes only the warehouse parameter. It is the only item lookup
                // without the document series and base entry.
                case QueryTypeEnum.GenearlGRPOInventoryPosting:
                    model.TransactionWMS = TransactionWMS.GoodsReceiptStorageUnit;
                    model.QueryTypeEnum = QueryTypeEnum.GenearlGRPOInventoryPosting;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    model.BindField = "ItemCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.GenearlGRPOInventoryPosting);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.GenearlGRPOInventoryPosting);
                    model.ResourceName = "AddNewPurchaseItemList";
                    break;
                // Matches SUWarehouse except that it also exposes the document series parameter.
                // Both share the WarehouseList resource.
                case QueryTypeEnum.SUILWarehouse:
                    model.TransactionWMS = TransactionWMS.GoodsReceiptStorageUnit;
                    model.QueryTypeEnum = QueryTypeEnum.SUILWarehouse;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    model.BindField = "WhsCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.SUILWarehouse);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.SUILWarehouse);
                    model.ResourceName = "WarehouseList";
                    break;
                // Mirrors SUBin field for field, including the resource name. Only the query type,
                // and so the stored filters and SQL read for it, differs.
                case QueryTypeEnum.SUILBin:
                    model.TransactionWMS = TransactionWMS.GoodsReceiptStorageUnit;
                    model.QueryTypeEnum = QueryTypeEnum.SUILBin;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    model.BindField = "BinCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.SUILBin);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptStorageUnit, QueryTypeEnum.SUILBin);
                    model.ResourceName = "BinLocationListForWarehouse";
                    break;
            }
            // Whether the model was filled by a case or by the base parameters alone, it is
            // returned without any check that the stored SQL or filters were found.
            return model;
        }
    }
}
