/*
 * Declares the public shape of an operation time recording adjustment: a header with three child
 * row collections, each mapped by attributes to its own table. Header U_BaseEntry and U_BaseType
 * name the document it was copied from, and each line keeps its own base fields. Employee and
 * reason rows attach to a line through U_BaseLine, which holds that line's U_LineNum.
 * CreateAdjustmentFromOperationTimeRecordingsAdjustment refuses a document in update mode or a
 * closed base, and CorrectBackflush writes U_TargetEntry and U_TargetLieNum back onto the original
 * lines.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    /// <summary>
    /// Adjustment (CT_PF_OATR) of an operation time recording or of an earlier adjustment, named by
    /// U_BaseType and U_BaseEntry; Lines, EmployeeTimeRecords and Reasons are its child rows.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_OperTRecAdj", ObjectType = "OperationTimeRecordingAdjustment", TableName = "@CT_PF_OATR", UDOVersion = "UDO_10")]
    public interface IOperationTimeRecordingAdjustment : IUDOBean
    {
        /// <summary>
        /// The master key has only a getter here, so callers cannot assign it through this
        /// interface.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        int DocEntry { get; }
        int DocNum { get; }
        int Period { get; }
        int Instance { get; }
        int Series { get; set; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Status { get; }
        string U_PFVersion { get; set; }
        string U_PFDBVersion { get; set; }
        DateTime U_DocDate { get; set; }
        string U_Remarks { get; set; }
        /// <summary>
        /// CreateAdjustmentFromOperationTimeRecordingsAdjustment sets this to the source docentry
        /// and U_BaseType to the source's Object code.
        /// </summary>
        int U_BaseEntry { get; set; }
        string U_BaseType { get; set; }
        /// <summary>
        /// When this is Yes, CreateAdjustmentFromOperationTimeRecordingsAdjustment refuses this
        /// document as a base. CorrectBackflush sets it on the original after saving the
        /// counter-adjustment.
        /// </summary>
        YesNoType U_Closed { get; set; }
        /// <summary>
        /// CorrectBackflush sets this to Yes on the counter-adjustment it creates.
        /// </summary>
        YesNoType U_Backflushed { get; set; }
        string U_Ref2 { get; set; }
        DateTime U_PostingDate { get; set; }
        int U_TransId { get; set; }
        string U_JrnlRemark { get; set; }

        /// <summary>
        /// Lines is both the current editable row and the enumerable of stored rows: fields are set
        /// on it, then Lines.Add() stores the row before the next one is filled.
        /// </summary>
        IOperationTimeRecordingAdjustmentLines Lines { get; set; }
        IOperationTimeRecordingAdjustmentEmployeesTimeRecordings EmployeeTimeRecords { get; set; }
        IOperationTimeRecordingAdjustmentReasons Reasons { get; set; }

        /// <summary>
        /// Fills this adjustment from the operation time recording docentry.
        /// </summary>
        void CreateAdjustmentFromOperationTimeRecordings(int docentry);

        /// <summary>
        /// Fills this adjustment from the earlier adjustment docentry.
        /// </summary>
        void CreateAdjustmentFromOperationTimeRecordingsAdjustment(int docentry);
    }

    /// <summary>
    /// One adjusted booking row (CT_PF_ATR1); U_MORDocEntry and U_MORLineNum name the resource line
    /// of the manufacturing order.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ATR1")]
    public interface IOperationTimeRecordingAdjustmentLines : IUDOChildBean, IEnumerable<IOperationTimeRecordingAdjustmentLines>
    {
        int DocEntry { get; }
        string Object { get; }
        int LogInst { get; }
        int U_BaseEntry { get; set; }
        string U_BaseType { get; set; }
        int U_BaseDocNum { get; set; }
        int U_BaseLineNum { get; set; }
        /// <summary>
        /// CorrectBackflush copies this from the source line, and a line whose U_MORDocEntry equals
        /// DocEntryToAdjust gets zero effort in the counter-adjustment.
        /// </summary>
        int U_MORDocEntry { get; set; }
        string U_MORDocNum { get; set; }
        int U_MORLineNum { get; set; }
        /// <summary>
        /// Both copy paths set this to "-1" on every new line.
        /// </summary>
        string U_RelatedType { get; set; }
        int U_RelatedEntry { get; set; }
        int U_RelatedLine { get; set; }
        string U_OprCode { get; set; }
        string U_RscCode { get; set; }
        RecordingTimeType U_TimeType { get; set; }
        DateTime U_StartDate { get; set; }
        DateTime U_StartTime { get; set; }
        DateTime U_EndDate { get; set; }
        DateTime U_EndTime { get; set; }
        TimeSpan U_Effort { get; set; }
        TimeSpan U_WorkingHours { get; set; }
        int U_NrOfResources { get; set; }
        /// <summary>
        /// CorrectBackflush writes the counter-adjustment's object code here on every line of the
        /// original, filled or not.
        /// </summary>
        int U_TargetEntry { get; set; }
        /// <summary>
        /// CorrectBackflush sets this on each filled original line to the U_LineNum of its new
        /// counter line.
        /// </summary>
        int U_TargetLieNum { get; set; }
        string U_Remarks { get; set; }
        string U_AcctCode { get; set; }
        double U_TimeCost { get; set; }
        double U_FixedCost { get; set; }
        double U_VariableCost { get; set; }
        double U_ReceiptedQty { get; set; }
        string U_Project { get; set; }
        string U_OcrCode { get; set; }
        string U_OcrCode2 { get; set; }
        string U_OcrCode3 { get; set; }
        string U_OcrCode4 { get; set; }
        string U_OcrCode5 { get; set; }
        double U_ScrapQty { get; set; }
        double U_ReworkQty { get; set; }
        double U_Yield { get; set; }
        double U_NetQty { get; set; }
        YesNoType U_CloseTask { get; set; }
        YesNoType U_Closed { get; set; }
        YesNoType U_IsCleared { get; set; }

        /// <summary>
        /// AppEnginePropertyIgnore keeps this out of the stored columns, so it is read-only and
        /// never saved.
        /// </summary>
        [AppEnginePropertyIgnore]
        string OperationStatus { get; }
        [AppEnginePropertyIgnore]
        string ResourceName { get; }

        /// <summary>
        /// Fills U_WorkingHours from the start and end of the current row.
        /// </summary>
        void CalculateDuration();
    }

    /// <summary>
    /// Time of one employee (CT_PF_ATR2) on the line whose U_LineNum is U_BaseLine.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ATR2")]
    public interface IOperationTimeRecordingAdjustmentEmployeesTimeRecordings : IUDOChildBean, IEnumerable<IOperationTimeRecordingAdjustmentEmployeesTimeRecordings>
    {
        int DocEntry { get; }
        string Object { get; }
        int LogInst { get; }
        /// <summary>
        /// On copy this is rewritten from the source line number to the U_LineNum of the new line
        /// whose U_BaseLineNum matches it.
        /// </summary>
        int U_BaseLine { get; set; }
        int U_EmplID { get; set; }
        DateTime U_DateFrom { get; set; }
        DateTime U_TimeFrom { get; set; }
        DateTime U_DateTo { get; set; }
        DateTime U_TimeTo { get; set; }
        string U_TeamCode { get; set; }

        /// <summary>
        /// The name and duration members below are excluded from storage in the same way.
        /// </summary>
        [AppEnginePropertyIgnore]
        string FirstName { get; }
        [AppEnginePropertyIgnore]
        string LastName { get; }
        [AppEnginePropertyIgnore]
        TimeSpan WorkDuration { get; }
        [AppEnginePropertyIgnore]
        string Duration { get; }
    }

    /// <summary>
    /// Scrap or rework reason (CT_PF_ATR3) with its quantity, on the line whose U_LineNum is U_BaseLine.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ATR3")]
    public interface IOperationTimeRecordingAdjustmentReasons : IUDOChildBean, IEnumerable<IOperationTimeRecordingAdjustmentReasons>
    {
        /// <summary>
        /// Reasons are re-linked to new line numbers on copy exactly like employee records, and
        /// rows of refused lines are left out.
        /// </summary>
        int U_BaseLine { get; set; }
        string U_ReasonType { get; set; }
        string U_ReasonCode { get; set; }
        string U_Remarks { get; set; }
        double U_Qty { get; set; }
    }
}
