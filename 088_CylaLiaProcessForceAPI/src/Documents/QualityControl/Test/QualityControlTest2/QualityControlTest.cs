/*
 * Defines three plain data holders for a quality control test: test result lines, item lines and
 * attachments. Each class just copies its constructor arguments into settable properties, except
 * that TestResultData turns the expression text into a ConditionType through
 * QualityControlTest2.GetConditionType.
 */
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.IO;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    /// <summary>
    /// Class to store results of test
    /// </summary>
    class TestResultData
    {
        public int Sequence { get; set; }
        public string PropertyCode { get; set; }
        public string PropertyName { get; set; }
        public string PropertyTableCode { get; set; }

        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        /// <summary>
        /// Holds the parsed ConditionType, not the raw expression string given to the constructor.
        /// </summary>
        public ConditionType Expression { get; set; }
        public double ValueFrom { get; set; }
        public double ValueTo { get; set; }
        public string UnitOfMeasure { get; set; }
        public string ReferenceCode { get; set; }
        public string ReferenceName { get; set; }
        public string ReferenceTableCode { get; set; }
        public string Remarks { get; set; }
        public int LineNum { get; set; }

        /// <summary>
        /// Arguments are stored as given, so nothing checks that ValidFrom precedes ValidTo or that
        /// ValueFrom is at most ValueTo.
        /// </summary>
        public TestResultData(int sequence, string prpCode, string prpName, string prpTableCode, DateTime validFrom, DateTime validTo, string expr, double valueFrom, double valueTo,
            string uom, string refCode, string refName, string refTableCode, string rmk, int lineNum)
        {
            Sequence = sequence;
            PropertyCode = prpCode;
            PropertyName = prpName;
            PropertyTableCode = prpTableCode;
            ValidFrom = validFrom;
            ValidTo = validTo;
            // The string-to-enum mapping happens only here, so whatever GetConditionType returns
            // for an unrecognised expression is what this record keeps.
            Expression = QualityControlTest2.GetConditionType(expr);
            ValueFrom = valueFrom;
            ValueTo = valueTo;
            UnitOfMeasure = uom;
            ReferenceCode = refCode;
            ReferenceName = refName;
            ReferenceTableCode = refTableCode;
            Remarks = rmk;
            LineNum = lineNum;
        }
    }

    /// <summary>
    /// Class to store item data
    /// </summary>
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
        /// Used when there is no warehouse or actual figure: qty becomes PlannedQuantity, while
        /// WarehouseCode stays null and ActualQuantity stays 0.
        /// </summary>
        public ItemData(string itemCode, string itemName, string itemUom, double qty, string remarks)
        {
            ItemCode = itemCode;
            ItemName = itemName;
            ItemUoM = itemUom;
            PlannedQuantity = qty;
            Remarks = remarks;
        }
        /// <summary>
        /// Sets all seven properties, with planned and actual quantities passed separately.
        /// </summary>
        public ItemData(string itemCode, string itemName, string itemUom, string whsCode, double plannedQty, double actualQty, string remarks)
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

    /// <summary>
    /// Keeps a file's Path and FileName as separate strings along with a Date; nothing here checks
    /// or joins them, or confirms that the file exists.
    /// </summary>
    class Attachment
    {
        public string Path { get; set; }
        public string FileName { get; set; }
        public DateTime Date { get; set; }

        public Attachment(string path, string fileName, DateTime date)
        {
            Path = path;
            FileName = fileName;
            Date = date;
        }
    }
}
