namespace CylaLia.LabelPrinting.Database.Properties
{
    /// <summary>
    /// The SQL texts of Resources.resx by name; a name the file does not hold reads null.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("CylaLia.LabelPrinting.Database.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string CreateTypeItems => ResourceManager.GetString("CreateTypeItems");
        internal static string SAP_HANA_AddAdditionalBatch => ResourceManager.GetString("SAP_HANA_AddAdditionalBatch");
        internal static string SAP_HANA_AddCT_PF_ManufacOrd => ResourceManager.GetString("SAP_HANA_AddCT_PF_ManufacOrd");
        internal static string SAP_HANA_AddCT_PF_OBOMCode => ResourceManager.GetString("SAP_HANA_AddCT_PF_OBOMCode");
        internal static string SAP_HANA_AddCT_PF_OPERTIMEREC => ResourceManager.GetString("SAP_HANA_AddCT_PF_OPERTIMEREC");
        internal static string SAP_HANA_AddCT_PF_Operation => ResourceManager.GetString("SAP_HANA_AddCT_PF_Operation");
        internal static string SAP_HANA_AddCT_PF_PICKRECEIPT => ResourceManager.GetString("SAP_HANA_AddCT_PF_PICKRECEIPT");
        internal static string SAP_HANA_AddCT_PF_PickOrder => ResourceManager.GetString("SAP_HANA_AddCT_PF_PickOrder");
        internal static string SAP_HANA_AddCT_PF_Resource => ResourceManager.GetString("SAP_HANA_AddCT_PF_Resource");
        internal static string SAP_HANA_AddCT_PF_Routing => ResourceManager.GetString("SAP_HANA_AddCT_PF_Routing");
        internal static string SAP_HANA_AddCT_WMS_BATCHSERIALINFOSAP => ResourceManager.GetString("SAP_HANA_AddCT_WMS_BATCHSERIALINFOSAP");
        internal static string SAP_HANA_AddCT_WMS_ITEMINFODETAILS => ResourceManager.GetString("SAP_HANA_AddCT_WMS_ITEMINFODETAILS");
        internal static string SAP_HANA_AddCT_WMS_PickAndPack => ResourceManager.GetString("SAP_HANA_AddCT_WMS_PickAndPack");
        internal static string SAP_HANA_AddCT_WMS_SAPPRODUCTIONRECEIPT => ResourceManager.GetString("SAP_HANA_AddCT_WMS_SAPPRODUCTIONRECEIPT");
        internal static string SAP_HANA_AddCT_WMS_SERIALINFOSAP => ResourceManager.GetString("SAP_HANA_AddCT_WMS_SERIALINFOSAP");
        internal static string SAP_HANA_AddDeliveryNote => ResourceManager.GetString("SAP_HANA_AddDeliveryNote");
        internal static string SAP_HANA_AddDraftGRPO => ResourceManager.GetString("SAP_HANA_AddDraftGRPO");
        internal static string SAP_HANA_AddGoodsIssue => ResourceManager.GetString("SAP_HANA_AddGoodsIssue");
        internal static string SAP_HANA_AddGoodsReceipt => ResourceManager.GetString("SAP_HANA_AddGoodsReceipt");
        internal static string SAP_HANA_AddGoodsReceiptPO => ResourceManager.GetString("SAP_HANA_AddGoodsReceiptPO");
        internal static string SAP_HANA_AddGoodsReturn => ResourceManager.GetString("SAP_HANA_AddGoodsReturn");
        internal static string SAP_HANA_AddItemMasterData => ResourceManager.GetString("SAP_HANA_AddItemMasterData");
        internal static string SAP_HANA_AddOWHS => ResourceManager.GetString("SAP_HANA_AddOWHS");
        internal static string SAP_HANA_AddOWOR => ResourceManager.GetString("SAP_HANA_AddOWOR");
        internal static string SAP_HANA_AddReturn => ResourceManager.GetString("SAP_HANA_AddReturn");
        internal static string SAP_HANA_AddSAPReceiptFromProduction => ResourceManager.GetString("SAP_HANA_AddSAPReceiptFromProduction");
        internal static string SAP_HANA_AddSerialNumberDetailsSAPWindow => ResourceManager.GetString("SAP_HANA_AddSerialNumberDetailsSAPWindow");
        internal static string SAP_HANA_AddStockTransfer => ResourceManager.GetString("SAP_HANA_AddStockTransfer");
        internal static string SAP_HANA_AddStockTransferRequest => ResourceManager.GetString("SAP_HANA_AddStockTransferRequest");
        internal static string SAP_HANA_AddStorageUnit => ResourceManager.GetString("SAP_HANA_AddStorageUnit");
        internal static string SAP_HANA_RequestsView => ResourceManager.GetString("SAP_HANA_RequestsView");
        internal static string SAP_HANA_UpdateAdditionalBatch => ResourceManager.GetString("SAP_HANA_UpdateAdditionalBatch");
        internal static string SAP_HANA_UpdateCT_PF_ManufacOrd => ResourceManager.GetString("SAP_HANA_UpdateCT_PF_ManufacOrd");
        internal static string SAP_HANA_UpdateCT_PF_OPERTIMEREC => ResourceManager.GetString("SAP_HANA_UpdateCT_PF_OPERTIMEREC");
        internal static string SAP_HANA_UpdateCT_PF_Operation => ResourceManager.GetString("SAP_HANA_UpdateCT_PF_Operation");
        internal static string SAP_HANA_UpdateCT_PF_PICKRECEIPT => ResourceManager.GetString("SAP_HANA_UpdateCT_PF_PICKRECEIPT");
        internal static string SAP_HANA_UpdateCT_PF_PickOrder => ResourceManager.GetString("SAP_HANA_UpdateCT_PF_PickOrder");
        internal static string SAP_HANA_UpdateCT_PF_Resource => ResourceManager.GetString("SAP_HANA_UpdateCT_PF_Resource");
        internal static string SAP_HANA_UpdateCT_PF_Routing => ResourceManager.GetString("SAP_HANA_UpdateCT_PF_Routing");
        internal static string SAP_HANA_UpdateCT_WMS_BATCHSERIALINFOSAP => ResourceManager.GetString("SAP_HANA_UpdateCT_WMS_BATCHSERIALINFOSAP");
        internal static string SAP_HANA_UpdateCT_WMS_ITEMINFODETAILS => ResourceManager.GetString("SAP_HANA_UpdateCT_WMS_ITEMINFODETAILS");
        internal static string SAP_HANA_UpdateCT_WMS_PickAndPack => ResourceManager.GetString("SAP_HANA_UpdateCT_WMS_PickAndPack");
        internal static string SAP_HANA_UpdateCT_WMS_SAPPRODUCTIONRECEIPT => ResourceManager.GetString("SAP_HANA_UpdateCT_WMS_SAPPRODUCTIONRECEIPT");
        internal static string SAP_HANA_UpdateCT_WMS_SERIALINFOSAP => ResourceManager.GetString("SAP_HANA_UpdateCT_WMS_SERIALINFOSAP");
        internal static string SAP_HANA_UpdateDeliveryNote => ResourceManager.GetString("SAP_HANA_UpdateDeliveryNote");
        internal static string SAP_HANA_UpdateDraftGRPO => ResourceManager.GetString("SAP_HANA_UpdateDraftGRPO");
        internal static string SAP_HANA_UpdateGoodsIssue => ResourceManager.GetString("SAP_HANA_UpdateGoodsIssue");
        internal static string SAP_HANA_UpdateGoodsReceipt => ResourceManager.GetString("SAP_HANA_UpdateGoodsReceipt");
        internal static string SAP_HANA_UpdateGoodsReceiptPO => ResourceManager.GetString("SAP_HANA_UpdateGoodsReceiptPO");
        internal static string SAP_HANA_UpdateGoodsReturn => ResourceManager.GetString("SAP_HANA_UpdateGoodsReturn");
        internal static string SAP_HANA_UpdateItemMasterData => ResourceManager.GetString("SAP_HANA_UpdateItemMasterData");
        internal static string SAP_HANA_UpdateOWHS => ResourceManager.GetString("SAP_HANA_UpdateOWHS");
        internal static string SAP_HANA_UpdateOWOR => ResourceManager.GetString("SAP_HANA_UpdateOWOR");
        internal static string SAP_HANA_UpdateReturn => ResourceManager.GetString("SAP_HANA_UpdateReturn");
        internal static string SAP_HANA_UpdateSAPReceiptFromProduction => ResourceManager.GetString("SAP_HANA_UpdateSAPReceiptFromProduction");
        internal static string SAP_HANA_UpdateSerialNumberDetailsSAPWindow => ResourceManager.GetString("SAP_HANA_UpdateSerialNumberDetailsSAPWindow");
        internal static string SAP_HANA_UpdateStockTransfer => ResourceManager.GetString("SAP_HANA_UpdateStockTransfer");
        internal static string SAP_HANA_UpdateStockTransferRequest => ResourceManager.GetString("SAP_HANA_UpdateStockTransferRequest");
        internal static string SAP_HANA_UpdateStorageUnit => ResourceManager.GetString("SAP_HANA_UpdateStorageUnit");
        internal static string SAP_SQL_AddAdditionalBatch => ResourceManager.GetString("SAP_SQL_AddAdditionalBatch");
        internal static string SAP_SQL_AddCT_PF_ManufacOrd => ResourceManager.GetString("SAP_SQL_AddCT_PF_ManufacOrd");
        internal static string SAP_SQL_AddCT_PF_OBOMCode => ResourceManager.GetString("SAP_SQL_AddCT_PF_OBOMCode");
        internal static string SAP_SQL_AddCT_PF_OPERTIMEREC => ResourceManager.GetString("SAP_SQL_AddCT_PF_OPERTIMEREC");
        internal static string SAP_SQL_AddCT_PF_Operation => ResourceManager.GetString("SAP_SQL_AddCT_PF_Operation");
        internal static string SAP_SQL_AddCT_PF_PICKRECEIPT => ResourceManager.GetString("SAP_SQL_AddCT_PF_PICKRECEIPT");
        internal static string SAP_SQL_AddCT_PF_PickOrder => ResourceManager.GetString("SAP_SQL_AddCT_PF_PickOrder");
        internal static string SAP_SQL_AddCT_PF_Resource => ResourceManager.GetString("SAP_SQL_AddCT_PF_Resource");
        internal static string SAP_SQL_AddCT_PF_Routing => ResourceManager.GetString("SAP_SQL_AddCT_PF_Routing");
        internal static string SAP_SQL_AddCT_WMS_BATCHSERIALINFOSAP => ResourceManager.GetString("SAP_SQL_AddCT_WMS_BATCHSERIALINFOSAP");
        internal static string SAP_SQL_AddCT_WMS_ITEMINFODETAILS => ResourceManager.GetString("SAP_SQL_AddCT_WMS_ITEMINFODETAILS");
        internal static string SAP_SQL_AddCT_WMS_PickAndPack => ResourceManager.GetString("SAP_SQL_AddCT_WMS_PickAndPack");
        internal static string SAP_SQL_AddCT_WMS_SAPPRODUCTIONRECEIPT => ResourceManager.GetString("SAP_SQL_AddCT_WMS_SAPPRODUCTIONRECEIPT");
        internal static string SAP_SQL_AddCT_WMS_SERIALINFOSAP => ResourceManager.GetString("SAP_SQL_AddCT_WMS_SERIALINFOSAP");
        internal static string SAP_SQL_AddDeliveryNote => ResourceManager.GetString("SAP_SQL_AddDeliveryNote");
        internal static string SAP_SQL_AddDraftGRPO => ResourceManager.GetString("SAP_SQL_AddDraftGRPO");
        internal static string SAP_SQL_AddGoodsIssue => ResourceManager.GetString("SAP_SQL_AddGoodsIssue");
        internal static string SAP_SQL_AddGoodsReceipt => ResourceManager.GetString("SAP_SQL_AddGoodsReceipt");
        internal static string SAP_SQL_AddGoodsReceiptPO => ResourceManager.GetString("SAP_SQL_AddGoodsReceiptPO");
        internal static string SAP_SQL_AddGoodsReturn => ResourceManager.GetString("SAP_SQL_AddGoodsReturn");
        internal static string SAP_SQL_AddItemMasterData => ResourceManager.GetString("SAP_SQL_AddItemMasterData");
        internal static string SAP_SQL_AddOWHS => ResourceManager.GetString("SAP_SQL_AddOWHS");
        internal static string SAP_SQL_AddOWOR => ResourceManager.GetString("SAP_SQL_AddOWOR");
        internal static string SAP_SQL_AddReturn => ResourceManager.GetString("SAP_SQL_AddReturn");
        internal static string SAP_SQL_AddSAPReceiptFromProduction => ResourceManager.GetString("SAP_SQL_AddSAPReceiptFromProduction");
        internal static string SAP_SQL_AddSerialNumberDetailsSAPWindow => ResourceManager.GetString("SAP_SQL_AddSerialNumberDetailsSAPWindow");
        internal static string SAP_SQL_AddStockTransfer => ResourceManager.GetString("SAP_SQL_AddStockTransfer");
        internal static string SAP_SQL_AddStockTransferRequest => ResourceManager.GetString("SAP_SQL_AddStockTransferRequest");
        internal static string SAP_SQL_AddStorageUnit => ResourceManager.GetString("SAP_SQL_AddStorageUnit");
        internal static string SAP_SQL_RequestsView => ResourceManager.GetString("SAP_SQL_RequestsView");
        internal static string SAP_SQL_UpdateAdditionalBatch => ResourceManager.GetString("SAP_SQL_UpdateAdditionalBatch");
        internal static string SAP_SQL_UpdateCT_PF_ManufacOrd => ResourceManager.GetString("SAP_SQL_UpdateCT_PF_ManufacOrd");
        internal static string SAP_SQL_UpdateCT_PF_OPERTIMEREC => ResourceManager.GetString("SAP_SQL_UpdateCT_PF_OPERTIMEREC");
        internal static string SAP_SQL_UpdateCT_PF_Operation => ResourceManager.GetString("SAP_SQL_UpdateCT_PF_Operation");
        internal static string SAP_SQL_UpdateCT_PF_PICKRECEIPT => ResourceManager.GetString("SAP_SQL_UpdateCT_PF_PICKRECEIPT");
        internal static string SAP_SQL_UpdateCT_PF_PickOrder => ResourceManager.GetString("SAP_SQL_UpdateCT_PF_PickOrder");
        internal static string SAP_SQL_UpdateCT_PF_Resource => ResourceManager.GetString("SAP_SQL_UpdateCT_PF_Resource");
        internal static string SAP_SQL_UpdateCT_PF_Routing => ResourceManager.GetString("SAP_SQL_UpdateCT_PF_Routing");
        internal static string SAP_SQL_UpdateCT_WMS_BATCHSERIALINFOSAP => ResourceManager.GetString("SAP_SQL_UpdateCT_WMS_BATCHSERIALINFOSAP");
        internal static string SAP_SQL_UpdateCT_WMS_ITEMINFODETAILS => ResourceManager.GetString("SAP_SQL_UpdateCT_WMS_ITEMINFODETAILS");
        internal static string SAP_SQL_UpdateCT_WMS_PickAndPack => ResourceManager.GetString("SAP_SQL_UpdateCT_WMS_PickAndPack");
        internal static string SAP_SQL_UpdateCT_WMS_SAPPRODUCTIONRECEIPT => ResourceManager.GetString("SAP_SQL_UpdateCT_WMS_SAPPRODUCTIONRECEIPT");
        internal static string SAP_SQL_UpdateCT_WMS_SERIALINFOSAP => ResourceManager.GetString("SAP_SQL_UpdateCT_WMS_SERIALINFOSAP");
        internal static string SAP_SQL_UpdateDeliveryNote => ResourceManager.GetString("SAP_SQL_UpdateDeliveryNote");
        internal static string SAP_SQL_UpdateDraftGRPO => ResourceManager.GetString("SAP_SQL_UpdateDraftGRPO");
        internal static string SAP_SQL_UpdateGoodsIssue => ResourceManager.GetString("SAP_SQL_UpdateGoodsIssue");
        internal static string SAP_SQL_UpdateGoodsReceipt => ResourceManager.GetString("SAP_SQL_UpdateGoodsReceipt");
        internal static string SAP_SQL_UpdateGoodsReceiptPO => ResourceManager.GetString("SAP_SQL_UpdateGoodsReceiptPO");
        internal static string SAP_SQL_UpdateGoodsReturn => ResourceManager.GetString("SAP_SQL_UpdateGoodsReturn");
        internal static string SAP_SQL_UpdateItemMasterData => ResourceManager.GetString("SAP_SQL_UpdateItemMasterData");
        internal static string SAP_SQL_UpdateOWHS => ResourceManager.GetString("SAP_SQL_UpdateOWHS");
        internal static string SAP_SQL_UpdateOWOR => ResourceManager.GetString("SAP_SQL_UpdateOWOR");
        internal static string SAP_SQL_UpdateReturn => ResourceManager.GetString("SAP_SQL_UpdateReturn");
        internal static string SAP_SQL_UpdateSAPReceiptFromProduction => ResourceManager.GetString("SAP_SQL_UpdateSAPReceiptFromProduction");
        internal static string SAP_SQL_UpdateSerialNumberDetailsSAPWindow => ResourceManager.GetString("SAP_SQL_UpdateSerialNumberDetailsSAPWindow");
        internal static string SAP_SQL_UpdateStockTransfer => ResourceManager.GetString("SAP_SQL_UpdateStockTransfer");
        internal static string SAP_SQL_UpdateStockTransferRequest => ResourceManager.GetString("SAP_SQL_UpdateStockTransferRequest");
        internal static string SAP_SQL_UpdateStorageUnit => ResourceManager.GetString("SAP_SQL_UpdateStorageUnit");
        internal static string SelectPrintingTemplate => ResourceManager.GetString("SelectPrintingTemplate");
    }
}
