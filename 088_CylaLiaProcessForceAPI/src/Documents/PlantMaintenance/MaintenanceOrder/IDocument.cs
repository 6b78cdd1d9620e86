/*
 * Declares one row of a maintenance order bound to child object code CT_PF_MTR7_CODE, made of
 * entry, type and line references plus quantities. Every U_ field is get-only, so the row can be
 * read through this interface but not written. The groups are the operation (U_OperEntry,
 * U_OperType, U_OperLine), its base, an adjustment and a pick, plus item code, type and line. The
 * rest are a quantity, warehouse, two transaction ids, a document series and number, a residual
 * quantity and a time entry. IsRowFilled is the only method declared by any interface in this
 * document.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// Interface for Document
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MTR7_CODE")]
    public interface IDocument : IUDOChildBean, IEnumerable<IDocument>
    {
        #region Properties
        #region DocEntry
        [AppEnginePropertyIgnore]
        Int32 DocEntry { get; }
        #endregion
        #region LineId
        [AppEnginePropertyIgnore]
        Int32 LineId { get; }
        #endregion

        #region VisOrder
        /// <summary>
        /// VisOrder is the one header value here without AppEnginePropertyIgnore, whereas
        /// IAttachment, IActivity and IChecklist in this namespace tag their VisOrder.
        /// </summary>
        Int32 VisOrder { get; }
        #endregion

        #region Object
        [AppEnginePropertyIgnore]
        String Object { get; }
        #endregion

        #region LogInst
        [AppEnginePropertyIgnore]
        Int32 LogInst { get; }

        #endregion OperEntry
        #region OperEntry
        /// <summary>UDF name: U_OperEntry</summary>
        Int32 U_OperEntry { get; }
        #endregion

        #region OperType
        /// <summary>UDF name: U_OperType</summary>
        String U_OperType { get; }
        #endregion

        #region OperLine
        /// <summary>UDF name: U_OperLine</summary>
        Int32 U_OperLine { get; }
        #endregion

        #region BaseEntry
        /// <summary>UDF name: U_BaseEntry</summary>
        Int32 U_BaseEntry { get; }
        #endregion

        #region BaseType
        /// <summary>UDF name: U_BaseType</summary>
        String U_BaseType { get; }
        #endregion

        #region BaseLine
        /// <summary>UDF name: U_BaseLine</summary>
        Int32 U_BaseLine { get; }
        #endregion

        #region ItemCode
        /// <summary>UDF name: U_ItemCode</summary>
        string U_ItemCode { get; }
        #endregion

        #region ItemType
        /// <summary>UDF name: U_ItemType</summary>
        string U_ItemType { get; }
        #endregion

        #region ItemLine
        /// <summary>UDF name: U_ItemLine</summary>
        Int32 U_ItemLine { get; }
        #endregion

        #region Quantity
        /// <summary>UDF name: U_Quantity</summary>
        Double U_Quantity { get; }
        #endregion

        #region WhsCode
        /// <summary>UDF name: U_WhsCode</summary>
        string U_WhsCode { get; }
        #endregion

        #region AdjustEntry
        /// <summary>UDF name: U_AdjustEntry</summary>
        Int32 U_AdjustEntry { get; }
        #endregion

        #region AdjustType
        /// <summary>UDF name: U_AdjustType</summary>
        string U_AdjustType { get; }
        #endregion

        #region AdjustLine
        /// <summary>UDF name: U_AdjustLine</summary>
        Int32 U_AdjustLine { get; }
        #endregion

        #region RevTransId
        /// <summary>UDF name: U_revTransId</summary>
        Int32 U_revTransId { get; }
        #endregion

        #region SetlTransId
        /// <summary>UDF name: U_SetlTransId</summary>
        int U_SetlTransId { get; }
        #endregion

        #region PickEntry
        /// <summary>UDF name: U_PickEntry</summary>
        int U_PickEntry { get; }
        #endregion

        #region PickLine
        /// <summary>UDF name: U_PickLine</summary>
        int U_PickLine { get; }
        #endregion

        #region PickType
        /// <summary>UDF name: U_PickType</summary>
        string U_PickType { get; }
        #endregion

        #region DocSeries
        /// <summary>UDF name: U_DocSeries</summary>
        string U_DocSeries { get; }
        #endregion

        #region OperDocNum
        /// <summary>UDF name: U_OperDocNum</summary>
        int U_OperDocNum { get; }
        #endregion

        #region ResidualQty
        /// <summary>UDF name: U_ResidualQty</summary>
        Double U_ResidualQty { get; }
        #endregion

        #region TimeEntry
        /// <summary>UDF name: U_TimeEntry</summary>
        Int32 U_TimeEntry { get; }
        #endregion

        #endregion
        /// <summary>
        /// Returns a bool for the current row. An interface method has no body, so the implementing
        /// class decides what makes a row count as filled.
        /// </summary>
        bool IsRowFilled();

    }
}
