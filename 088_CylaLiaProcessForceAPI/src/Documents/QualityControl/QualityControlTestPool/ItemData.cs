/*
 * Holds plain data for a quality control test pool: item lines with their unit, warehouse, and
 * planned and actual quantities, and attachment records with path, file name and date.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool
{
    class ItemData
    {
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string ItemUoM { get; set; }
        public string WarehouseCode { get; set; }
        public double PlannedQuantity { get; set; }
        public double ActualQuantity { get; set; }
        public string Remarks { get; set; }

        /// <summary>
        /// Leaves WarehouseCode null and ActualQuantity at its default of 0, so only the planned
        /// side of the line is filled in.
        /// </summary>
        public ItemData(string itemCode, string itemName,string itemUom, double qty, string remarks)
        {
            ItemCode = itemCode;
            ItemName = itemName;
            ItemUoM = itemUom;
            PlannedQuantity = qty;
            Remarks = remarks;
        }

        /// <summary>
        /// Sets every property, including both planned and actual quantities.
        /// </summary>
        public ItemData(string itemCode, string itemName, string itemUom, string whsCode,double plannedQty, double actualQty, string remarks)
        {
            ItemCode = itemCode;
            ItemName = itemName;
            ItemUoM = itemUom;
            WarehouseCode = whsCode;
            PlannedQuantity = plannedQty;
            ActualQuantity = actualQty;
            Remarks = remarks;
        }
    }

    class Attachment
    {
        public string Path { get; set; }
        public string FileName { get; set; }
        public DateTime Date { get; set; }

        /// <summary>
        /// Fills all three properties.
        /// </summary>
        public Attachment(string path, string fileName,DateTime date)
        {
            this.Path = path;
            this.FileName = fileName;
            this.Date = date;
        }
    }
}
