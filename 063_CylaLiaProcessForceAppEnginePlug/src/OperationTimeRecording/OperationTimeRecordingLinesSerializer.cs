using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationTimeRecording
{
    /// <summary>
    /// Maps one OperationTimeRecordingLines row between the stored child row and its web API model,
    /// field by field as the row and the model both name them.
    /// </summary>
    public class OperationTimeRecordingLinesSerializer : ProcessForceUdoChildBeanSerializer<OperationTimeRecordingLines, IOperationTimeRecordingLines>
    {
        /// <summary>
        /// Copies every column of the row, U_LineNum included, though neither Update nor FillNew
        /// writes U_LineNum back. User-defined fields are added last.
        /// </summary>
        public override OperationTimeRecordingLines ToModel(IOperationTimeRecordingLines udoChild)
        {
            var model = new OperationTimeRecordingLines();
            model.U_BaseEntry = udoChild.U_BaseEntry;
            model.U_BaseDocNum = udoChild.U_BaseDocNum;
            model.U_BaseLineNum = udoChild.U_BaseLineNum;
            model.U_RelatedType = udoChild.U_RelatedType;
            model.U_RelatedEntry = udoChild.U_RelatedEntry;
            model.U_RelatedLine = udoChild.U_RelatedLine;
            model.U_OprCode = udoChild.U_OprCode;
            model.U_RscCode = udoChild.U_RscCode;
            // The enum is cast by its numeric value from the API type to the model type. C# does
            // not check the number, so a value with no named member in the model enum passes
            // through as a plain number instead of failing.
            model.U_TimeType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RecordingTimeType?)(udoChild.U_TimeType);
            model.U_StartDate = udoChild.U_StartDate;
            model.U_StartTime = udoChild.U_StartTime;
            model.U_EndDate = udoChild.U_EndDate;
            model.U_EndTime = udoChild.U_EndTime;
            model.U_Effort = udoChild.U_Effort;
            model.U_WorkingHours = udoChild.U_WorkingHours;
            model.U_NrOfResources = udoChild.U_NrOfResources;
            model.U_TargetEntry = udoChild.U_TargetEntry;
            model.U_TargetLieNum = udoChild.U_TargetLieNum;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_AcctCode = udoChild.U_AcctCode;
            model.U_TimeCost = udoChild.U_TimeCost;
            model.U_FixedCost = udoChild.U_FixedCost;
            model.U_VariableCost = udoChild.U_VariableCost;
            model.U_ReceiptedQty = udoChild.U_ReceiptedQty;
            model.U_Project = udoChild.U_Project;
            model.U_OcrCode = udoChild.U_OcrCode;
            model.U_OcrCode2 = udoChild.U_OcrCode2;
            model.U_OcrCode3 = udoChild.U_OcrCode3;
            model.U_OcrCode4 = udoChild.U_OcrCode4;
            model.U_OcrCode5 = udoChild.U_OcrCode5;
            model.U_ScrapQty = udoChild.U_ScrapQty;
            model.U_ReworkQty = udoChild.U_ReworkQty;
            model.U_Yield = udoChild.U_Yield;
            model.U_NetQty = udoChild.U_NetQty;
            model.U_CloseTask = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CloseTask);
            // U_Closed is cast to the non-nullable YesNoType, unlike U_CloseTask and U_IsCleared,
            // so the model always gets a value for it.
            model.U_Closed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_Closed);
            model.U_IsCleared = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IsCleared);
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets, so a partial model leaves the row's other values
        /// as they are; the line number stays the row's own.
        /// </summary>
        public override IOperationTimeRecordingLines Update(IOperationTimeRecordingLines udoChild, OperationTimeRecordingLines model)
        {
            if (model.U_BaseEntry != null) udoChild.U_BaseEntry = model.U_BaseEntry.Value;
            if (model.U_BaseDocNum != null) udoChild.U_BaseDocNum = model.U_BaseDocNum;
            if (model.U_BaseLineNum != null) udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            if (model.U_RelatedType != null) udoChild.U_RelatedType = model.U_RelatedType;
            if (model.U_RelatedEntry != null) udoChild.U_RelatedEntry = model.U_RelatedEntry.Value;
            if (model.U_RelatedLine != null) udoChild.U_RelatedLine = model.U_RelatedLine.Value;
            if (model.U_OprCode != null) udoChild.U_OprCode = model.U_OprCode;
            if (model.U_RscCode != null) udoChild.U_RscCode = model.U_RscCode;
            // This converts back by numeric value into the API enum. A round trip through ToModel
            // returns the same member only while both enum types keep the same numbers.
            if (model.U_TimeType != null) udoChild.U_TimeType = (global::CylaLia.ProcessForce.API.Enumerators.RecordingTimeType)(model.U_TimeType.Value);
            if (model.U_StartDate != null) udoChild.U_StartDate = model.U_StartDate.Value;
            if (model.U_StartTime != null) udoChild.U_StartTime = model.U_StartTime.Value;
            if (model.U_EndDate != null) udoChild.U_EndDate = model.U_EndDate.Value;
            if (model.U_EndTime != null) udoChild.U_EndTime = model.U_EndTime.Value;
            // U_Effort, U_TargetEntry, U_TargetLieNum, the three cost fields and U_Yield are
            // copied with no null check. The model's value always replaces the row's, even on a
            // partial update.
            udoChild.U_Effort = model.U_Effort;
            if (model.U_WorkingHours != null) udoChild.U_WorkingHours = model.U_WorkingHours.Value;
            if (model.U_NrOfResources != null) udoChild.U_NrOfResources = model.U_NrOfResources.Value;
            udoChild.U_TargetEntry = model.U_TargetEntry;
            udoChild.U_TargetLieNum = model.U_TargetLieNum;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_AcctCode != null) udoChild.U_AcctCode = model.U_AcctCode;
            udoChild.U_TimeCost = model.U_TimeCost;
            udoChild.U_FixedCost = model.U_FixedCost;
            udoChild.U_VariableCost = model.U_VariableCost;
            if (model.U_ReceiptedQty != null) udoChild.U_ReceiptedQty = model.U_ReceiptedQty.Value;
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_ScrapQty != null) udoChild.U_ScrapQty = model.U_ScrapQty.Value;
            if (model.U_ReworkQty != null) udoChild.U_ReworkQty = model.U_ReworkQty.Value;
            udoChild.U_Yield = model.U_Yield;
            if (model.U_NetQty != null) udoChild.U_NetQty = model.U_NetQty.Value;
            if (model.U_CloseTask != null) udoChild.U_CloseTask = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CloseTask.Value);
            // U_Closed is written on every call with no null check, so the stored value always
            // follows the model.
            udoChild.U_Closed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Closed);
            if (model.U_IsCleared != null) udoChild.U_IsCleared = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsCleared.Value);
            // User-defined fields go last, with the same true flag that FillNew passes.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same fields, order and null rules as Update. U_LineNum is not written, so a new row
        /// keeps the line number it already holds.
        /// </summary>
        public override IOperationTimeRecordingLines FillNew(IOperationTimeRecordingLines udoChild, OperationTimeRecordingLines model)
        {
            if (model.U_BaseEntry != null) udoChild.U_BaseEntry = model.U_BaseEntry.Value;
            if (model.U_BaseDocNum != null) udoChild.U_BaseDocNum = model.U_BaseDocNum;
            if (model.U_BaseLineNum != null) udoChild.U_BaseLineNum = model.U_BaseLineNum.Value;
            if (model.U_RelatedType != null) udoChild.U_RelatedType = model.U_RelatedType;
            if (model.U_RelatedEntry != null) udoChild.U_RelatedEntry = model.U_RelatedEntry.Value;
            if (model.U_RelatedLine != null) udoChild.U_RelatedLine = model.U_RelatedLine.Value;
            if (model.U_OprCode != null) udoChild.U_OprCode = model.U_OprCode;
            if (model.U_RscCode != null) udoChild.U_RscCode = model.U_RscCode;
            if (model.U_TimeType != null) udoChild.U_TimeType = (global::CylaLia.ProcessForce.API.Enumerators.RecordingTimeType)(model.U_TimeType.Value);
            if (model.U_StartDate != null) udoChild.U_StartDate = model.U_StartDate.Value;
            if (model.U_StartTime != null) udoChild.U_StartTime = model.U_StartTime.Value;
            if (model.U_EndDate != null) udoChild.U_EndDate = model.U_EndDate.Value;
            if (model.U_EndTime != null) udoChild.U_EndTime = model.U_EndTime.Value;
            udoChild.U_Effort = model.U_Effort;
            if (model.U_WorkingHours != null) udoChild.U_WorkingHours = model.U_WorkingHours.Value;
            if (model.U_NrOfResources != null) udoChild.U_NrOfResources = model.U_NrOfResources.Value;
            udoChild.U_TargetEntry = model.U_TargetEntry;
            udoChild.U_TargetLieNum = model.U_TargetLieNum;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_AcctCode != null) udoChild.U_AcctCode = model.U_AcctCode;
            udoChild.U_TimeCost = model.U_TimeCost;
            udoChild.U_FixedCost = model.U_FixedCost;
            udoChild.U_VariableCost = model.U_VariableCost;
            if (model.U_ReceiptedQty != null) udoChild.U_ReceiptedQty = model.U_ReceiptedQty.Value;
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_ScrapQty != null) udoChild.U_ScrapQty = model.U_ScrapQty.Value;
            if (model.U_ReworkQty != null) udoChild.U_ReworkQty = model.U_ReworkQty.Value;
            udoChild.U_Yield = model.U_Yield;
            if (model.U_NetQty != null) udoChild.U_NetQty = model.U_NetQty.Value;
            if (model.U_CloseTask != null) udoChild.U_CloseTask = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CloseTask.Value);
            udoChild.U_Closed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Closed);
            if (model.U_IsCleared != null) udoChild.U_IsCleared = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsCleared.Value);
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
