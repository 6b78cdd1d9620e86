using System;

namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines
{
    using CylaLia.Core2.Beans;

    /// <summary>
    /// One counted quantity of an item in a warehouse and bin, with optional storage unit, batch
    /// and serial data.
    /// </summary>
    public interface IInventoryCountingLines : IAutoIncrementBean
    {
        #region UDO properties
        /// <summary>
        //// U_Code
        /// </summary>
        int Code { get; set; }

        /// <summary>
        //// U_Name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        //// U_DocEntry
        /// </summary>
        int DocEntry { get; }

        /// <summary>
        //// U_EmplID
        /// </summary>
        int EmplID { get; set; }

        /// <summary>
        //// U_Quantity
        /// </summary>
        double Quantity { get; set; }

        /// <summary>
        //// U_Whs
        /// </summary>
        string Whs { get; set; }

        /// <summary>
        //// U_BinAbs
        /// </summary>
        string BinAbs { get; set; }

        /// <summary>
        //// U_SUCode
        /// </summary>
        string SUCode { get; set; }
        
        /// <summary>
        //// U_ItemCode
        /// </summary>
        string ItemCode { get; set; }

        /// <summary>
        //// U_Revision
        /// </summary>
        string Revision { get; set; }

        /// <summary>
        //// U_AddmisionDate
        /// </summary>
        DateTime AddmisionDate { get; set; }

        /// <summary>
        //// U_BatchNumber
        /// </summary>
        string BatchNumber { get; set; }

        /// <summary>
        //// U_ExpiryDate
        /// </summary>
        DateTime ExpiryDate { get; set; }

        /// <summary>
        //// U_InternalSerialNumber
        /// </summary>
        string InternalSerialNumber { get; set; }

        /// <summary>
        //// U_ManufactureDate
        /// </summary>
        DateTime ManufactureDate { get; set; }

        /// <summary>
        //// U_ManufacturerSerialNumber
        /// </summary>
        string ManufacturerSerialNumber { get; set; }

        /// <summary>
        //// U_CatchWeightQuantity
        /// </summary>
        double CatchWeightQuantity { get; set; }

        /// <summary>
        //// U_InventoryCountingWMSCode
        /// </summary>
        string InventoryCountingWMSCode { get; set; }

        /// <summary>
        //// U_UpdatedInSAP
        /// </summary>
        int UpdatedInSAP { get; set; }
        
        /// <summary>
        //// U_MasterSUCode
        /// </summary>
        string MasterSUCode { get; set; }

        #endregion
    }
}
