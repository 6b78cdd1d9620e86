/*
 * Maps an inspection-reading record in both directions between the API's IInspectionReading object
 * and the plugin's InspectionReadingModel. ToModel reads every header field and every U_ field
 * into a new model, converting each enum by its numeric value, and then calls the base class's
 * UDFsToModel. Update, FillNew and FillNewExtended all write from the model back to the udo. Each
 * of them writes a field only when the model carries it, finishes with UDFsToUdo(udo, model,
 * true), and returns the same udo it was given. Update and FillNew have identical bodies.
 * FillNewExtended first writes seven system fields through the string indexer, and the other two
 * never touch those fields.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.InspectionReading;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectionReading;
using InspectionReadingModel =CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectionReading.InspectionReading;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.InspectionReading
{
    /// <summary>
    /// The write methods never create a udo. They change the instance the caller passes in, so the
    /// caller owns both objects for the whole call.
    /// </summary>
    public class InspectionReadingSerializer : ProcessForceUdoBeanSerializer<InspectionReadingModel, IInspectionReading>
    {
        /// <summary>
        /// Copies every field without any condition. A null or default value in the udo arrives
        /// unchanged in the model, so unlike the write methods below, this method never skips a
        /// field.
        /// </summary>
        public override InspectionReadingModel ToModel(IInspectionReading udo)
        {
            // Each enum is converted with an explicit cast from the API enum to the model enum of
            // the same name. C# maps such casts by underlying number, not by member name. Both
            // enum types must therefore keep matching numeric values, or a reading will show up
            // with the wrong member, or with a number that no member names.
            var model = new InspectionReadingModel
            {
                DocEntry = udo.DocEntry,
                DocNum = udo.DocNum,
                Period = udo.Period,
                Instance = udo.Instance,
                Series = udo.Series,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                Status = udo.Status,
                U_MICode = udo.U_MICode,
                U_Value = udo.U_Value,
                U_ConfirmZero = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ConfirmZero),
                U_MaintenanceOrder = udo.U_MaintenanceOrder,
                U_MESIPCode = udo.U_MESIPCode,
                U_MaintenanceOrderCheckpointLineNum = udo.U_MaintenanceOrderCheckpointLineNum,
                U_FollowUpMaintenanceOrder = udo.U_FollowUpMaintenanceOrder,
                U_Date = udo.U_Date,
                U_Time = udo.U_Time,
                U_AspectPointId = udo.U_AspectPointId,
                U_UoM = udo.U_UoM,
                U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.InspectionReadingStatus?)(udo.U_Status),
                U_CheckCode = udo.U_CheckCode,
                U_CheckScope = udo.U_CheckScope,
                U_CheckpointType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType?)(udo.U_CheckpointType),
                U_FindCode = udo.U_FindCode,
                U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RequiredEntry),
                U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Done),
                U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FollowUp),
                U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udo.U_SourceFollowUp),
                U_Critical = udo.U_Critical,
                U_TemplateMainOrder = udo.U_TemplateMainOrder,
                U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udo.U_MainOrderStatus),
                U_MainOrderPriority = udo.U_MainOrderPriority,
                U_Memo = udo.U_Memo,
                U_Remarks = udo.U_Remarks
            };
            // Runs after the object initializer, so the base class's UDFsToModel receives a model
            // whose fixed properties are already filled.
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// Partial write-back. DocNum, Series and the U_ fields are each copied only when the model
        /// supplies them. DocEntry, Period, Instance, Object, LogInst, UserSign and Status are
        /// never written here. For example, a model whose only set values are U_MICode = "A1" and
        /// U_Value = 0 changes exactly those two fields and leaves every other stored field as it
        /// was.
        /// </summary>
        public override IInspectionReading Update(IInspectionReading udo, InspectionReadingModel model)
        {
            // Nullable numbers are tested with HasValue, not compared against a default. An
            // explicit DocNum or Series of 0 is therefore still written, and only an absent value
            // is skipped.
            if (model.DocNum.HasValue)
                udo.DocNum = model.DocNum.Value;

            if (model.Series.HasValue)
                udo.Series = model.Series.Value;

            // Fields that are compared to null treat null as "leave unchanged", so passing null
            // can never clear a stored value through this method.
            if (model.U_MICode != null)
                udo.U_MICode = model.U_MICode;

            // U_Value = 0 has HasValue true and is written; only a missing value is skipped.
            if (model.U_Value.HasValue)
                udo.U_Value = model.U_Value.Value;

            // These casts go from the model enum to the API enum by numeric value, the reverse of
            // the casts in ToModel. A round trip returns the same member only while both enums
            // agree on their numbers.
            if (model.U_ConfirmZero.HasValue)
                udo.U_ConfirmZero = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ConfirmZero.Value);

            if (model.U_MaintenanceOrder != null)
                udo.U_MaintenanceOrder = model.U_MaintenanceOrder;

            if (model.U_MESIPCode != null)
                udo.U_MESIPCode = model.U_MESIPCode;

            // The guard is HasValue, not a positive check, so a checkpoint line number of 0 is
            // written.
            if (model.U_MaintenanceOrderCheckpointLineNum.HasValue)
                udo.U_MaintenanceOrderCheckpointLineNum = model.U_MaintenanceOrderCheckpointLineNum.Value;

            if (model.U_FollowUpMaintenanceOrder != null)
                udo.U_FollowUpMaintenanceOrder = model.U_FollowUpMaintenanceOrder;

            // U_Date and U_Time are guarded separately, so a model can change one without touching
            // the other.
            if (model.U_Date.HasValue)
                udo.U_Date = model.U_Date.Value;

            if (model.U_Time.HasValue)
                udo.U_Time = model.U_Time.Value;

            if (model.U_AspectPointId != null)
                udo.U_AspectPointId = model.U_AspectPointId;

            if (model.U_UoM != null)
                udo.U_UoM = model.U_UoM;

            // U_Status is a separate U_ field from the header Status. Only U_Status can be written
            // through Update.
            if (model.U_Status.HasValue)
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.InspectionReadingStatus)(model.U_Status.Value);

            if (model.U_CheckCode != null)
                udo.U_CheckCode = model.U_CheckCode;

            if (model.U_CheckScope != null)
                udo.U_CheckScope = model.U_CheckScope;

            if (model.U_CheckpointType.HasValue)
                udo.U_CheckpointType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_CheckpointType.Value);

            if (model.U_FindCode != null)
                udo.U_FindCode = model.U_FindCode;

            if (model.U_RequiredEntry.HasValue)
                udo.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);

            if (model.U_Done.HasValue)
                udo.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);

            if (model.U_FollowUp.HasValue)
                udo.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);

            if (model.U_SourceFollowUp.HasValue)
                udo.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);

            if (model.U_Critical != null)
                udo.U_Critical = model.U_Critical;

            if (model.U_TemplateMainOrder != null)
                udo.U_TemplateMainOrder = model.U_TemplateMainOrder;

            // The same numeric-cast rule as U_ConfirmZero applies to U_MainOrderStatus. A status
            // value the API enum does not define still passes the cast without error.
            if (model.U_MainOrderStatus.HasValue)
                udo.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);

            if (model.U_MainOrderPriority != null)
                udo.U_MainOrderPriority = model.U_MainOrderPriority;

            if (model.U_Memo != null)
                udo.U_Memo = model.U_Memo;

            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            // Runs after all typed fields are set. Every write method in these serializers passes
            // true as the third argument.
            UDFsToUdo(udo, model, true);

            // Returns the udo it was given, changed in place, so callers may ignore the result or
            // chain on it.
            return udo;
        }

        /// <summary>
        /// Same field list and guards as Update, so any field the model leaves out keeps whatever
        /// value the new udo already holds. The three write methods share one field list, so a
        /// field added to only one of them is written on that path alone.
        /// </summary>
        public override IInspectionReading FillNew(IInspectionReading udo, InspectionReadingModel model)
        {
            if (model.DocNum.HasValue)
                udo.DocNum = model.DocNum.Value;

            if (model.Series.HasValue)
                udo.Series = model.Series.Value;

            if (model.U_MICode != null)
                udo.U_MICode = model.U_MICode;

            if (model.U_Value.HasValue)
                udo.U_Value = model.U_Value.Value;

            if (model.U_ConfirmZero.HasValue)
                udo.U_ConfirmZero = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ConfirmZero.Value);

            if (model.U_MaintenanceOrder != null)
                udo.U_MaintenanceOrder = model.U_MaintenanceOrder;

            if (model.U_MESIPCode != null)
                udo.U_MESIPCode = model.U_MESIPCode;

            if (model.U_MaintenanceOrderCheckpointLineNum.HasValue)
                udo.U_MaintenanceOrderCheckpointLineNum = model.U_MaintenanceOrderCheckpointLineNum.Value;

            if (model.U_FollowUpMaintenanceOrder != null)
                udo.U_FollowUpMaintenanceOrder = model.U_FollowUpMaintenanceOrder;

            if (model.U_Date.HasValue)
                udo.U_Date = model.U_Date.Value;

            if (model.U_Time.HasValue)
                udo.U_Time = model.U_Time.Value;

            if (model.U_AspectPointId != null)
                udo.U_AspectPointId = model.U_AspectPointId;

            if (model.U_UoM != null)
                udo.U_UoM = model.U_UoM;

            if (model.U_Status.HasValue)
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.InspectionReadingStatus)(model.U_Status.Value);

            if (model.U_CheckCode != null)
                udo.U_CheckCode = model.U_CheckCode;

            if (model.U_CheckScope != null)
                udo.U_CheckScope = model.U_CheckScope;

            if (model.U_CheckpointType.HasValue)
                udo.U_CheckpointType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_CheckpointType.Value);

            if (model.U_FindCode != null)
                udo.U_FindCode = model.U_FindCode;

            if (model.U_RequiredEntry.HasValue)
                udo.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);

            if (model.U_Done.HasValue)
                udo.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);

            if (model.U_FollowUp.HasValue)
                udo.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);

            if (model.U_SourceFollowUp.HasValue)
                udo.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);

            if (model.U_Critical != null)
                udo.U_Critical = model.U_Critical;

            if (model.U_TemplateMainOrder != null)
                udo.U_TemplateMainOrder = model.U_TemplateMainOrder;

            if (model.U_MainOrderStatus.HasValue)
                udo.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);

            if (model.U_MainOrderPriority != null)
                udo.U_MainOrderPriority = model.U_MainOrderPriority;

            if (model.U_Memo != null)
                udo.U_Memo = model.U_Memo;

            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Writes DocEntry, Period, Instance, Object, LogInst, UserSign and Status through the
        /// udo's string indexer first. It then runs the same guarded typed assignments as FillNew.
        /// </summary>
        protected override IInspectionReading FillNewExtended(IInspectionReading udo, InspectionReadingModel model)
        {
            // These seven writes have no null or HasValue check, so whatever the model holds, null
            // included, is passed to the indexer. The keys are plain strings, so the compiler does
            // not catch a misspelled field name.
            udo["DocEntry"] = model.DocEntry;
            udo["Period"] = model.Period;
            udo["Instance"] = model.Instance;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo["Status"] = model.Status;
            // DocNum and Series stay guarded even on this path. Unlike DocEntry, a missing DocNum
            // is not written.
            if (model.DocNum.HasValue)
                udo.DocNum = model.DocNum.Value;

            if (model.Series.HasValue)
                udo.Series = model.Series.Value;

            if (model.U_MICode != null)
                udo.U_MICode = model.U_MICode;

            if (model.U_Value.HasValue)
                udo.U_Value = model.U_Value.Value;

            if (model.U_ConfirmZero.HasValue)
                udo.U_ConfirmZero = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ConfirmZero.Value);

            if (model.U_MaintenanceOrder != null)
                udo.U_MaintenanceOrder = model.U_MaintenanceOrder;

            if (model.U_MESIPCode != null)
                udo.U_MESIPCode = model.U_MESIPCode;

            if (model.U_MaintenanceOrderCheckpointLineNum.HasValue)
                udo.U_MaintenanceOrderCheckpointLineNum = model.U_MaintenanceOrderCheckpointLineNum.Value;

            if (model.U_FollowUpMaintenanceOrder != null)
                udo.U_FollowUpMaintenanceOrder = model.U_FollowUpMaintenanceOrder;

            if (model.U_Date.HasValue)
                udo.U_Date = model.U_Date.Value;

            if (model.U_Time.HasValue)
                udo.U_Time = model.U_Time.Value;

            if (model.U_AspectPointId != null)
                udo.U_AspectPointId = model.U_AspectPointId;

            if (model.U_UoM != null)
                udo.U_UoM = model.U_UoM;

            // Status was already set through the indexer above, and U_Status is set here. On this
            // path both status fields come from the model.
            if (model.U_Status.HasValue)
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.InspectionReadingStatus)(model.U_Status.Value);

            if (model.U_CheckCode != null)
                udo.U_CheckCode = model.U_CheckCode;

            if (model.U_CheckScope != null)
                udo.U_CheckScope = model.U_CheckScope;

            if (model.U_CheckpointType.HasValue)
                udo.U_CheckpointType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_CheckpointType.Value);

            if (model.U_FindCode != null)
                udo.U_FindCode = model.U_FindCode;

            if (model.U_RequiredEntry.HasValue)
                udo.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);

            if (model.U_Done.HasValue)
                udo.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);

            if (model.U_FollowUp.HasValue)
                udo.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);

            if (model.U_SourceFollowUp.HasValue)
                udo.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);

            if (model.U_Critical != null)
                udo.U_Critical = model.U_Critical;

            if (model.U_TemplateMainOrder != null)
                udo.U_TemplateMainOrder = model.U_TemplateMainOrder;

            if (model.U_MainOrderStatus.HasValue)
                udo.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);

            if (model.U_MainOrderPriority != null)
                udo.U_MainOrderPriority = model.U_MainOrderPriority;

            if (model.U_Memo != null)
                udo.U_Memo = model.U_Memo;

            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            // UDFsToUdo runs last in all three write methods, after every fixed field has been
            // assigned.
            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
