/*
 * Declares one checklist row of a maintenance order, bound to child object code CT_PF_MTR2_CODE
 * and declared with ITask as its parent. U_LineNum is marked as the master key, and U_TaskLineNum
 * carries U_LineNum as its parent key. The settable fields cover a sequence and check definition
 * and a meter-reading group: meter type, reading document, Double reading and MeterReadingStatus.
 * An inspection group follows: inspection document, aspect point, method, condition, Double value
 * and InspectionReadingStatus. After it come follow-up data, main-order template, status, priority
 * and document fields, and a confidence rating and completion flag. Four DS_ fields without the U_
 * prefix close the row.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
    using CylaLia.ProcessForce.API.Enumerators;

    /// <summary>
    /// Sets both ObjectCode and Parent, while every other child attribute in this document sets at
    /// most ObjectCode, so this is the only row type declared beneath another row type.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode="CT_PF_MTR2_CODE",Parent="ITask")]
    public interface IChecklist : IUDOChildBean, IEnumerable<IChecklist>
    {
        /// <summary>
        /// DocEntry, LineId, VisOrder, Object and LogInst are get-only and tagged
        /// AppEnginePropertyIgnore, as in IAttachment of this namespace.
        /// </summary>
        [AppEnginePropertyIgnore]
        int DocEntry { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        int VisOrder { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }
        #region Properties

        /// <summary>
        /// U_LineNum is marked IsMasterKey yet has no setter, so a caller can read the key of a
        /// checklist row but cannot assign it through this interface.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey=true)]
        int U_LineNum { get; }

        /// <summary>
        /// U_TaskLineNum has a setter, names U_LineNum as its ParentKey and has Priority 1. On this
        /// key pair it is the only value a caller can assign, since U_LineNum is read-only.
        /// </summary>
        [AppEnginePropertyAttribute(Priority=1,ParentKey="U_LineNum")]
        int U_TaskLineNum { get;set; }

        #region UDF

        #region Sequence
        /// <summary>UDF name: U_Sequence</summary>
        Int32 U_Sequence { get; set; }
        #endregion

        #region CheckCode
        /// <summary>UDF name: U_CheckCode</summary>
        String U_CheckCode { get; set; }
        #endregion

        #region CheckScope
        /// <summary>UDF name: U_CheckScope</summary>
        String U_CheckScope { get; set; }
     	#endregion

        #region Type
        /// <summary>UDF name: U_Type</summary>
        CheckpointType U_Type { get; set; }
        #endregion
        #region RequiredEntry
        /// <summary>UDF name: U_RequiredEntry</summary>
        YesNoType U_RequiredEntry { get; set; }
        #endregion
        #region Done
        /// <summary>UDF name: U_Done</summary>
        YesNoType U_Done { get; set; }
        #endregion

        #region MeterType
        /// <summary>UDF name: U_MeterType</summary>
        String U_MeterType { get; set; }
        #endregion

        #region ReadingDocNo
        /// <summary>UDF name: U_ReadingDocNo</summary>
        string U_ReadingDocNo { get; set; }
        #endregion

        #region InspectionDocNo
        /// <summary>UDF name: U_InspectionDocNo</summary>
        string U_InspectionDocNo { get; set; }
        #endregion

        #region AspectPointId
        /// <summary>UDF name: U_AspectPointId</summary>
        String U_AspectPointId { get; set; }
        #endregion

        #region AspectPointDescription
        /// <summary>UDF name: U_AspectPointDescription</summary>
        String U_AspectPointDescription { get; set; }
        #endregion

        #region MethodCode
        /// <summary>UDF name: U_MethodCode</summary>
        String U_MethodCode { get; set; }
        #endregion

        #region Condition
        /// <summary>UDF name: U_Condition</summary>
        String U_Condition { get; set; }
        #endregion

        #region EMReading
        /// <summary>UDF name: U_EMReading</summary>
        Double U_EMReading { get; set; }
        #endregion

        #region MeterReadingStatus
        /// <summary>UDF name: U_MRStatus</summary>
        MeterReadingStatus U_MRStatus { get; set; }
        #endregion

        #region InspectionValue
        /// <summary>UDF name: U_InspectionValue</summary>
        Double U_InspectionValue { get; set; }
        #endregion

        #region InspectionReadingStatus
        /// <summary>UDF name: U_InspStatus</summary>
        InspectionReadingStatus U_InspStatus { get; set; }
        #endregion

        #region Findings
        /// <summary>UDF name: U_Findings</summary>
        String U_Findings { get; set; }
        #endregion

        #region MICode
        /// <summary>UDF name: U_MICode</summary>
        String U_MICode { get; set; }
        #endregion

        #region FollowUp
        /// <summary>UDF name: U_FollowUp</summary>
        YesNoType U_FollowUp { get; set; }
        #endregion

        #region SourceFollowUp
        /// <summary>UDF name: U_SourceFollowUp</summary>
        FollowUpSource U_SourceFollowUp { get; set; }
        #endregion

        #region MemoFollowUp
        /// <summary>UDF name: U_MemoFollowUp</summary>
        String U_MemoFollowUp { get; set; }
        #endregion

        #region Remarks
        /// <summary>UDF name: U_Remarks</summary>
        String U_Remarks { get; set; }
        #endregion

        #region TemplateMO
        /// <summary>UDF name: U_TemplateMO</summary>
        String U_TemplateMO { get; set; }
        #endregion

        #region MainOrderStatus
        /// <summary>UDF name: U_MainOrderStatus</summary>
        MaintenanceOrderStatus U_MainOrderStatus { get; set; }
        #endregion

        #region MainOrderPriority
        /// <summary>UDF name: U_MainOrderPriority</summary>
        String U_MainOrderPriority { get; set; }
        #endregion

        #region MainOrderDocument
        /// <summary>UDF name: U_MainOrderDocument</summary>
        String U_MainOrderDocument { get; set; }
        #endregion

        #region ConfidenceRating
        /// <summary>UDF name: U_ConfidenceRating</summary>
        ConfidenceRating U_ConfidenceRating { get; set; }
        #endregion

        #region Completed
        /// <summary>UDF name: U_Completed</summary>
        YesNoType U_Completed { get; set; }
        #endregion

        #region DS_Entry_Type
        /// <summary>UDF name: DS_EntryType</summary>
        EntryType DS_EntryType { get; set; }
        #endregion

        #region DS_Physical_MI
        /// <summary>UDF name: DS_PhysicalMICode</summary>
        String DS_PhysicalMICode { get; set; }
        #endregion

        #region DS_MeterUnit
        /// <summary>UDF name: DS_MeterUnit</summary>
        String DS_MeterUnit { get; set; }
        #endregion
        #region DS_UoM
        /// <summary>UDF name: DS_UoM</summary>
        String DS_UoM { get; set; }
        #endregion
        #endregion
        #endregion
    }
}
