using System;

namespace CylaLia.WMS.API.BusinessObjects.StorageUnitAction.Lines
{
    using CylaLia.Core2.Beans;

    /// <summary>
    /// Logged storage unit action, linked to pick and pack lines and base documents.
    /// </summary>
    public interface IStorageUnitActionLines : IAutoIncrementBean
    {
        #region UDO properties
        /// <summary>
        //// Code
        /// </summary>
        int Code { get; set; }

        /// <summary>
        //// TransactionId
        /// </summary>
        string TransactionId { get; set; }

        /// <summary>
        //// ActionState
        /// </summary>
        string ActionState { get; set; }

        /// <summary>
        //// ActionStatus
        /// </summary>
        string ActionStatus { get; set; }

        /// <summary>
        //// ActionType
        /// </summary>
        string ActionType { get; set; }

        /// <summary>
        //// SUCode
        /// </summary>
        string SUCode { get; set; }

        /// <summary>
        //// ItemCode
        /// </summary>
        string ItemCode { get; set; }

        /// <summary>
        //// Quantity
        /// </summary>
        double QuantityBaseUnit { get; set; }

        /// <summary>
        //// BatchNumber
        /// </summary>
        string BatchNumber { get; set; }

        /// <summary>
        //// SerialNumber
        /// </summary>
        string SerialNumber { get; set; }

        /// <summary>
        //// AbsEntry
        /// </summary>
        int AbsEntry { get; set; }

        /// <summary>
        //// BaseDocEntry
        /// </summary>
        int BaseDocEntry { get; set; }

        /// <summary>
        //// BaseDocLineNum
        /// </summary>
        int BaseDocLineNum { get; set; }

        /// <summary>
        //// BaseDocType
        /// </summary>
        int BaseDocType { get; set; }

        /// <summary>
        //// Picker
        /// </summary>
        string Picker { get; set; }

        /// <summary>
        //// WMSLineNum
        /// </summary>
        int WMSLineNum { get; set; }

        /// <summary>
        //// PickListDate
        /// </summary>
        DateTime PickListDate { get; set; }

        /// <summary>
        //// CardCode
        /// </summary>
        string CardCode { get; set; }

        /// <summary>
        //// Courier
        /// </summary>
        string Courier { get; set; }

        /// <summary>
        //// BinAbsEntry
        /// </summary>
        int BinAbs { get; set; }

        /// <summary>
        //// MaxQuantity
        /// </summary>
        double MaxQuantityBaseUnit { get; set; }

        /// <summary>
        //// NewSUMaster
        /// </summary>
        string NewSUMaster { get; set; }

        /// <summary>
        //// OldSUMaster
        /// </summary>
        string OldSUMaster { get; set; }

        /// <summary>
        //// RootSU
        /// </summary>
        string RootSU { get; set; }

        /// <summary>
        //// PickAndPackLineNum
        /// </summary>
        int PickAndPackLineNum { get; set; }

        /// <summary>
        //// PickAndPackEntry
        /// </summary>
        int PickAndPackEntry { get; set; }

        #endregion
    }
}
