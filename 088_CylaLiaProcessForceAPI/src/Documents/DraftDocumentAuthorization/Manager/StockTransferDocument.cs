/*
 * Holds a stock transfer in memory: one source warehouse with document and tax dates, plus a list
 * of lines that each name a destination warehouse, an item, a quantity, a license-plate flag, a
 * management type and batch numbers. The StockTransferData constructors chain from shortest to
 * longest, so the basic fields are always set first and the longer overloads then overwrite the
 * defaults. Values are stored as given, without checks.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization.Manager
{
    public class StockTransferDocument
    {
        private string srcWhsCode;
        private DateTime docDate;
        private DateTime taxDate;
        private List<StockTransferData> data;

        public StockTransferDocument(string srcWhsCode, DateTime docDate, DateTime taxDate, List<StockTransferData> data)
        {
            this.srcWhsCode = srcWhsCode;
            this.docDate = docDate;
            this.taxDate = taxDate;
            // The list is kept by reference, so the caller and this document share the same line
            // collection.
            this.data = data;
        }

        public string SourceWarehouseCode { get => srcWhsCode; set => srcWhsCode = value; }
        public DateTime DocumentDate { get => docDate; set => docDate = value; }
        public DateTime TaxDate { get => taxDate; set => taxDate = value; }
        public List<StockTransferData> Data { get => data; set => data = value; }
    }

    public class StockTransferData
    {
        private string destWhsCode;
        private string itemCode;
        private bool isLicensePlate;
        private double quantity;
        private StockTransferDataManagementType managementType;
        private List<BatchNumber> batchNumbers;


        public StockTransferData(string destWhsCode, string itemCode, bool isLicensePlate, double quantity)
        {
            this.destWhsCode = destWhsCode;
            this.itemCode = itemCode;
            this.isLicensePlate = isLicensePlate;
            this.quantity = quantity;
            // The shortest constructor sets these defaults: management type None and an empty
            // batch list. BatchNumbers is therefore non-null unless a caller later passes or sets
            // null.
            managementType = StockTransferDataManagementType.None;
            batchNumbers = new List<BatchNumber>();
        }

        public StockTransferData(string destWhsCode, string itemCode, bool isLicensePlate, double quantity, StockTransferDataManagementType managementType) : this(destWhsCode, itemCode, isLicensePlate, quantity)
        {
            this.managementType = managementType;
        }

        public StockTransferData(string destWhsCode, string itemCode, bool isLicensePlate, double quantity, StockTransferDataManagementType managementType, List<BatchNumber> batchNumbers) : this(destWhsCode, itemCode, isLicensePlate, quantity, managementType)
        {
            // Replaces the empty default list set by the chained constructor with the caller's
            // list itself, not a copy, so the caller's later changes show here.
            this.batchNumbers = batchNumbers;
        }

        public string DestinationWarehouseCode { get => destWhsCode; set => destWhsCode = value; }
        public string ItemCode { get => itemCode; set => itemCode = value; }
        public bool IsLicensePlate { get => isLicensePlate; set => isLicensePlate = value; }
        public double Quantity { get => quantity; set => quantity = value; }
        public StockTransferDataManagementType ManagementType { get => managementType; set => managementType = value; }
        public List<BatchNumber> BatchNumbers { get => batchNumbers; set => batchNumbers = value; }
    }
}
