/*
 * One row of an inventory posting, with its item, warehouse, bin, counted quantity, price,
 * base-document link, accounts, project and costing codes. Get-only members are values the caller
 * reads but cannot set here. The row also owns UoM, serial-number, batch-number and CCD-number
 * sub-collections and a set of user fields, and offers XML import and export like the other
 * posting objects.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InventoryPostingLine : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        /// <summary>
        /// Read-only, so a row cannot be moved to another posting through this interface.
        /// </summary>
        int DocumentEntry { get; }
        int LineNumber {get; set; }
        string ItemCode {get; set; }
        string ItemDescription {get; set; }
        string WarehouseCode {get; set; }
        int BinEntry {get; set; }
        /// <summary>
        /// InWarehouseQuantity is get-only, while Variance and CountedQuantity beside it have
        /// setters. The two inputs a caller writes are therefore the counted quantity or the
        /// variance, never the stock on hand.
        /// </summary>
        double InWarehouseQuantity { get; }
        string BarCode {get; set; }
        double Variance {get; set; }
        /// <summary>
        /// VariancePercentage, Total and VisualOrder have getters only, so they cannot be assigned
        /// on a new line.
        /// </summary>
        double VariancePercentage { get; }
        double CountedQuantity {get; set; }
        double Price {get; set; }
        string Currency {get; set; }
        double Total { get; }
        int VisualOrder { get; }
        /// <summary>
        /// Date and time are held as two separate DateTime properties.
        /// </summary>
        DateTime CountDate {get; set; }
        DateTime CountTime {get; set; }
        int BaseEntry {get; set; }
        int BaseLine {get; set; }
        int BaseType {get; set; }
        string BaseReference {get; set; }
        string Remarks {get; set; }
        string InventoryOffsetIncreaseAccount {get; set; }
        string InventoryOffsetDecreaseAccount {get; set; }
        string ProjectCode {get; set; }
        int Manufacturer {get; set; }
        string SupplierCatalogNo {get; set; }
        string PreferredVendor {get; set; }
        string CostingCode {get; set; }
        string CostingCode2 {get; set; }
        string CostingCode3 {get; set; }
        string CostingCode4 {get; set; }
        string CostingCode5 {get; set; }
        /// <summary>
        /// These sub-collections and UserFields are get-only. A caller adds entries through each
        /// collection's own Add, not by replacing the collection.
        /// </summary>
        CylaLia.BaseLayer.DI.InventoryPostingLineUoMs InventoryPostingLineUoMs { get; }
        CylaLia.BaseLayer.DI.InventoryPostingSerialNumbers InventoryPostingSerialNumbers { get; }
        CylaLia.BaseLayer.DI.InventoryPostingBatchNumbers InventoryPostingBatchNumbers { get; }
        CylaLia.BaseLayer.DI.Fields UserFields { get; }
        /// <summary>
        /// Counting in a unit of measure goes through UoMCode and UoMCountedQuantity. ItemsPerUnit
        /// is read-only.
        /// </summary>
        string UoMCode {get; set; }
        double UoMCountedQuantity {get; set; }
        double ItemsPerUnit { get; }
        CylaLia.BaseLayer.DI.BoYesNoEnum AllowBinNegativeQuantity {get; set; }
        /// <summary>
        /// ActualPrice and the two posted values are get-only results.
        /// </summary>
        double ActualPrice { get; }
        double PostedValueLC { get; }
        double PostedValueSC { get; }
        CylaLia.BaseLayer.DI.InventoryPostingCCDNumbers InventoryPostingCCDNumbers { get; }

        #endregion
        #region Class Functions


        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion
    }//class
}//namespace
