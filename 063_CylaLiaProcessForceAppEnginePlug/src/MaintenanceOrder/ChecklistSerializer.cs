/*
 * Converts a maintenance order's checklist rows between the API row interface IChecklist and the
 * plugin's Checklist model, in both directions. ToModel builds a new model from the row. It casts
 * each API enum to its nullable model enum, then hands both objects to the base-class UDFsToModel
 * helper. Update, FillNew and FillNewExtended go the other way and write only the model fields
 * that are non-null, so a null means keep the row's current value. All three writers set
 * U_TaskLineNum from the parent order's Tasks rather than from the model, so the row must already
 * belong to an IMaintenanceOrder. Update and FillNew share one body, and FillNewExtended
 * additionally writes U_LineNum through the string-keyed indexer.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintenanceOrder
{
    /// <summary>
    /// The generic base takes the model type first and the API interface second. Each override maps
    /// a single row between the two, and the class declares no fields of its own.
    /// </summary>
    public class ChecklistSerializer : ProcessForceUdoChildBeanSerializer<AppEngine.Plugin.Models.Models.MaintenanceOrder.Checklist, IChecklist>
    {
        /// <summary>
        /// A fresh model is built on every call, so edits to the returned object never reach
        /// udoChild. Enum fields are converted by numeric cast: an API member whose integer is 3
        /// becomes the model member whose integer is 3, whatever its name.
        /// </summary>
        public override AppEngine.Plugin.Models.Models.MaintenanceOrder.Checklist ToModel(IChecklist udoChild)
        {
            // If udoChild does not implement IAdvancedUDOChildBean, the as-cast yields null and
            // reading .Parent throws NullReferenceException.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            var model = new AppEngine.Plugin.Models.Models.MaintenanceOrder.Checklist();
            // U_LineNum is read here, but only FillNewExtended writes it back, while Update and
            // FillNew leave the row's line number alone. U_TaskLineNum is not read into the model.
            model.U_LineNum = udoChild.U_LineNum;
            model.U_Sequence = udoChild.U_Sequence;
            model.U_CheckCode = udoChild.U_CheckCode;
            model.U_CheckScope = udoChild.U_CheckScope;
            // Enum conversions are plain numeric casts, so the model and API enums must keep
            // matching underlying values. A number with no matching member still crosses over
            // unchanged as a raw value.
            model.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType?)(udoChild.U_Type);
            model.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_RequiredEntry);
            model.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Done);
            model.U_MeterType = udoChild.U_MeterType;
            model.U_ReadingDocNo = udoChild.U_ReadingDocNo;
            model.U_InspectionDocNo = udoChild.U_InspectionDocNo;
            model.U_AspectPointId = udoChild.U_AspectPointId;
            model.U_AspectPointDescription = udoChild.U_AspectPointDescription;
            model.U_MethodCode = udoChild.U_MethodCode;
            model.U_Condition = udoChild.U_Condition;
            // The two readings, U_EMReading and U_InspectionValue, are copied straight across. The
            // writers below cast them back with (double) only after a null check.
            model.U_EMReading = udoChild.U_EMReading;
            model.U_MRStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MeterReadingStatus?)(udoChild.U_MRStatus);
            model.U_InspectionValue = udoChild.U_InspectionValue;
            model.U_InspStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.InspectionReadingStatus?)(udoChild.U_InspStatus);
            model.U_Findings = udoChild.U_Findings;
            model.U_MICode = udoChild.U_MICode;
            // U_FollowUp, U_SourceFollowUp and U_MemoFollowUp are copied independently, and
            // nothing here checks that they agree with one another.
            model.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_FollowUp);
            model.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udoChild.U_SourceFollowUp);
            model.U_MemoFollowUp = udoChild.U_MemoFollowUp;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_TemplateMO = udoChild.U_TemplateMO;
            // The U_MainOrder values come from the row itself, not from the parent order looked up
            // above.
            model.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChild.U_MainOrderStatus);
            model.U_MainOrderPriority = udoChild.U_MainOrderPriority;
            model.U_MainOrderDocument = udoChild.U_MainOrderDocument;
            model.U_ConfidenceRating = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConfidenceRating?)(udoChild.U_ConfidenceRating);
            model.U_Completed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Completed);
            // UDFsToModel receives the same row and model after all the named fields are set. If
            // it assigns any of those properties, its value wins because it runs last.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields whose model value is non-null. A null Remarks keeps the stored
        /// remarks, but an empty string is not null, so Remarks = "" overwrites and clears them.
        /// U_LineNum is not written here.
        /// </summary>
        public override IChecklist Update(IChecklist udoChild, AppEngine.Plugin.Models.Models.MaintenanceOrder.Checklist model)
        {
            // Update needs the parent order: if udoChild has no IMaintenanceOrder parent, udo is
            // null and the next line throws before any field has changed.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            // This assignment is unconditional and reads the parent's Tasks rather than the model.
            // The row therefore takes whatever line number Tasks reports at the moment of the
            // call.
            udoChild.U_TaskLineNum = udo.Tasks.U_LineNum;
            // The null test is what makes a partial update possible. Without it, the (int) cast
            // below would fail for a missing sequence instead of leaving the stored one in place.
            if (model.U_Sequence != null)
            {
                udoChild.U_Sequence = (int)model.U_Sequence;
            }
            if (model.U_CheckCode != null)
            {
                // The (string) cast changes nothing for a string value. The check above is what
                // keeps a null from overwriting the stored code.
                udoChild.U_CheckCode = (string) model.U_CheckCode;
            }
            if (model.U_CheckScope != null)
            {
                udoChild.U_CheckScope = (string) model.U_CheckScope;
            }
            if (model.U_Type != null)
            {
                // The value is cast back by its underlying number, mirroring ToModel: a model
                // value with integer 2 becomes the API member with integer 2.
                udoChild.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_Type.Value);
            }
            if (model.U_RequiredEntry != null)
            {
                udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
            }
            if (model.U_Done != null)
            {
                udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
            }
            if (model.U_MeterType != null)
            {
                udoChild.U_MeterType = (string) model.U_MeterType;
            }
            if (model.U_ReadingDocNo != null)
            {
                udoChild.U_ReadingDocNo = (string) model.U_ReadingDocNo;
            }
            if (model.U_InspectionDocNo != null)
            {
                udoChild.U_InspectionDocNo = (string) model.U_InspectionDocNo;
            }
            if (model.U_AspectPointId != null)
            {
                udoChild.U_AspectPointId = (string) model.U_AspectPointId;
            }
            if (model.U_AspectPointDescription != null)
            {
                udoChild.U_AspectPointDescription = (string) model.U_AspectPointDescription;
            }
            if (model.U_MethodCode != null)
            {
                udoChild.U_MethodCode = (string) model.U_MethodCode;
            }
            if (model.U_Condition != null)
            {
                udoChild.U_Condition = (string) model.U_Condition;
            }
            if (model.U_EMReading != null)
            {
                // As with the enum and int fields, a null reading is skipped rather than written
                // as zero. An actual 0.0 is not null, so it is stored.
                udoChild.U_EMReading = (double) model.U_EMReading;
            }
            if (model.U_MRStatus != null)
            {
                udoChild.U_MRStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MeterReadingStatus)(model.U_MRStatus.Value);
            }
            if (model.U_InspectionValue != null)
            {
                udoChild.U_InspectionValue = (double) model.U_InspectionValue;
            }
            if (model.U_InspStatus != null)
            {
                udoChild.U_InspStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.InspectionReadingStatus)(model.U_InspStatus.Value);
            }
            if (model.U_Findings != null)
            {
                udoChild.U_Findings = (string) model.U_Findings;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = (string) model.U_MICode;
            }
            if (model.U_FollowUp != null)
            {
                udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
            }
            if (model.U_SourceFollowUp != null)
            {
                udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
            }
            if (model.U_MemoFollowUp != null)
            {
                udoChild.U_MemoFollowUp = (string) model.U_MemoFollowUp;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = (string) model.U_Remarks;
            }
            if (model.U_TemplateMO != null)
            {
                udoChild.U_TemplateMO = (string) model.U_TemplateMO;
            }
            if (model.U_MainOrderStatus != null)
            {
                // The order status is written only from the model's own value; the parent order
                // fetched above is not consulted for it.
                udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);
            }
            if (model.U_MainOrderPriority != null)
            {
                udoChild.U_MainOrderPriority = (string) model.U_MainOrderPriority;
            }
            if (model.U_MainOrderDocument != null)
            {
                udoChild.U_MainOrderDocument = (string) model.U_MainOrderDocument;
            }
            if (model.U_ConfidenceRating != null)
            {
                udoChild.U_ConfidenceRating = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.ConfidenceRating)(model.U_ConfidenceRating.Value);
            }
            // U_Completed and U_Done are separate fields, and each is written only from its own
            // model value.
            if (model.U_Completed != null)
            {
                udoChild.U_Completed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Completed.Value);
            }
            // The final argument is true in every writer of both serializers. The call comes after
            // the named fields, so anything it sets on the row is applied last.
            UDFsToUdo(udoChild, model, true);
            // Returns the same instance it was given, changed in place.
            return udoChild;
        }

        /// <summary>
        /// The body matches Update field for field, including the parent lookup and the
        /// null-guarded writes, so keeping the two in step needs an edit in both. Neither writes
        /// U_LineNum.
        /// </summary>
        public override IChecklist FillNew(IChecklist udoChild, AppEngine.Plugin.Models.Models.MaintenanceOrder.Checklist model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            // Same rule as in Update: the task link comes from the parent, so a new row must
            // already be attached to its order when this runs.
            udoChild.U_TaskLineNum = udo.Tasks.U_LineNum;
            if (model.U_Sequence != null)
            {
                udoChild.U_Sequence = (int)model.U_Sequence;
            }
            if (model.U_CheckCode != null)
            {
                udoChild.U_CheckCode = (string) model.U_CheckCode;
            }
            if (model.U_CheckScope != null)
            {
                udoChild.U_CheckScope = (string) model.U_CheckScope;
            }
            if (model.U_Type != null)
            {
                udoChild.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_Type.Value);
            }
            if (model.U_RequiredEntry != null)
            {
                udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
            }
            if (model.U_Done != null)
            {
                udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
            }
            if (model.U_MeterType != null)
            {
                udoChild.U_MeterType = (string) model.U_MeterType;
            }
            if (model.U_ReadingDocNo != null)
            {
                udoChild.U_ReadingDocNo = (string) model.U_ReadingDocNo;
            }
            if (model.U_InspectionDocNo != null)
            {
                udoChild.U_InspectionDocNo = (string) model.U_InspectionDocNo;
            }
            if (model.U_AspectPointId != null)
            {
                udoChild.U_AspectPointId = (string) model.U_AspectPointId;
            }
            if (model.U_AspectPointDescription != null)
            {
                udoChild.U_AspectPointDescription = (string) model.U_AspectPointDescription;
            }
            if (model.U_MethodCode != null)
            {
                udoChild.U_MethodCode = (string) model.U_MethodCode;
            }
            if (model.U_Condition != null)
            {
                udoChild.U_Condition = (string) model.U_Condition;
            }
            if (model.U_EMReading != null)
            {
                udoChild.U_EMReading = (double) model.U_EMReading;
            }
            if (model.U_MRStatus != null)
            {
                udoChild.U_MRStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MeterReadingStatus)(model.U_MRStatus.Value);
            }
            if (model.U_InspectionValue != null)
            {
                udoChild.U_InspectionValue = (double) model.U_InspectionValue;
            }
            if (model.U_InspStatus != null)
            {
                udoChild.U_InspStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.InspectionReadingStatus)(model.U_InspStatus.Value);
            }
            if (model.U_Findings != null)
            {
                udoChild.U_Findings = (string) model.U_Findings;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = (string) model.U_MICode;
            }
            if (model.U_FollowUp != null)
            {
                udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
            }
            if (model.U_SourceFollowUp != null)
            {
                udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
            }
            if (model.U_MemoFollowUp != null)
            {
                udoChild.U_MemoFollowUp = (string) model.U_MemoFollowUp;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = (string) model.U_Remarks;
            }
            if (model.U_TemplateMO != null)
            {
                udoChild.U_TemplateMO = (string) model.U_TemplateMO;
            }
            if (model.U_MainOrderStatus != null)
            {
                udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);
            }
            if (model.U_MainOrderPriority != null)
            {
                udoChild.U_MainOrderPriority = (string) model.U_MainOrderPriority;
            }
            if (model.U_MainOrderDocument != null)
            {
                udoChild.U_MainOrderDocument = (string) model.U_MainOrderDocument;
            }
            if (model.U_ConfidenceRating != null)
            {
                udoChild.U_ConfidenceRating = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.ConfidenceRating)(model.U_ConfidenceRating.Value);
            }
            if (model.U_Completed != null)
            {
                udoChild.U_Completed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Completed.Value);
            }
            // As in Update, this runs after every named field has been written.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// This protected variant is reached through the base class. It differs from FillNew only
        /// by first writing U_LineNum from the model, which makes it the single path that lets the
        /// model choose the row's line number.
        /// </summary>
        protected override IChecklist FillNewExtended(IChecklist udoChild, AppEngine.Plugin.Models.Models.MaintenanceOrder.Checklist model)
        {
            // The parent lookup comes first, as in the other writers. U_LineNum is then set
            // through the string-keyed IUDOChildBean indexer with no null check, so a null model
            // value is handed to the indexer as is.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IMaintenanceOrder;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            // The task link is set after U_LineNum and from the parent, exactly as in Update and
            // FillNew. The model supplies no value for it on any path.
            udoChild.U_TaskLineNum = udo.Tasks.U_LineNum;
            if (model.U_Sequence != null)
            {
                udoChild.U_Sequence = (int)model.U_Sequence;
            }
            if (model.U_CheckCode != null)
            {
                udoChild.U_CheckCode = (string) model.U_CheckCode;
            }
            if (model.U_CheckScope != null)
            {
                udoChild.U_CheckScope = (string) model.U_CheckScope;
            }
            if (model.U_Type != null)
            {
                udoChild.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_Type.Value);
            }
            if (model.U_RequiredEntry != null)
            {
                udoChild.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
            }
            if (model.U_Done != null)
            {
                udoChild.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
            }
            if (model.U_MeterType != null)
            {
                udoChild.U_MeterType = (string) model.U_MeterType;
            }
            if (model.U_ReadingDocNo != null)
            {
                udoChild.U_ReadingDocNo = (string) model.U_ReadingDocNo;
            }
            if (model.U_InspectionDocNo != null)
            {
                udoChild.U_InspectionDocNo = (string) model.U_InspectionDocNo;
            }
            if (model.U_AspectPointId != null)
            {
                udoChild.U_AspectPointId = (string) model.U_AspectPointId;
            }
            if (model.U_AspectPointDescription != null)
            {
                udoChild.U_AspectPointDescription = (string) model.U_AspectPointDescription;
            }
            if (model.U_MethodCode != null)
            {
                udoChild.U_MethodCode = (string) model.U_MethodCode;
            }
            if (model.U_Condition != null)
            {
                udoChild.U_Condition = (string) model.U_Condition;
            }
            if (model.U_EMReading != null)
            {
                udoChild.U_EMReading = (double) model.U_EMReading;
            }
            if (model.U_MRStatus != null)
            {
                udoChild.U_MRStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MeterReadingStatus)(model.U_MRStatus.Value);
            }
            if (model.U_InspectionValue != null)
            {
                udoChild.U_InspectionValue = (double) model.U_InspectionValue;
            }
            if (model.U_InspStatus != null)
            {
                udoChild.U_InspStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.InspectionReadingStatus)(model.U_InspStatus.Value);
            }
            if (model.U_Findings != null)
            {
                udoChild.U_Findings = (string) model.U_Findings;
            }
            if (model.U_MICode != null)
            {
                udoChild.U_MICode = (string) model.U_MICode;
            }
            if (model.U_FollowUp != null)
            {
                udoChild.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
            }
            if (model.U_SourceFollowUp != null)
            {
                udoChild.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
            }
            if (model.U_MemoFollowUp != null)
            {
                udoChild.U_MemoFollowUp = (string) model.U_MemoFollowUp;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = (string) model.U_Remarks;
            }
            if (model.U_TemplateMO != null)
            {
                udoChild.U_TemplateMO = (string) model.U_TemplateMO;
            }
            if (model.U_MainOrderStatus != null)
            {
                udoChild.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);
            }
            if (model.U_MainOrderPriority != null)
            {
                udoChild.U_MainOrderPriority = (string) model.U_MainOrderPriority;
            }
            if (model.U_MainOrderDocument != null)
            {
                udoChild.U_MainOrderDocument = (string) model.U_MainOrderDocument;
            }
            if (model.U_ConfidenceRating != null)
            {
                udoChild.U_ConfidenceRating = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.ConfidenceRating)(model.U_ConfidenceRating.Value);
            }
            if (model.U_Completed != null)
            {
                udoChild.U_Completed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Completed.Value);
            }
            // UDFsToUdo runs last here too, after U_LineNum and all the named fields.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
