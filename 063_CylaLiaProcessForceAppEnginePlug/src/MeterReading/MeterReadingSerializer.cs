/*
 * Converts a meter reading document between the ProcessForce UDO bean (`IMeterReading`, with its
 * child `Inheritences` rows) and the plugin's model in both directions. `ToModel` builds a new
 * model from every header field and from each filled child row. `Update`, `FillNew` and
 * `FillNewExtended` write only the model fields that are not null back onto a bean, casting model
 * enums and numbers to the API types, and then rebuild the child rows. Child rows are edited
 * through a cursor: `udo.Inheritences` stands for whichever line `SetCurrentLine` selected last,
 * so each write lands on that row. `Update` matches rows by `U_LineNum`, while the two fill
 * methods append every model row.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MeterReading;
using System;
using System.Collections.Generic;
using System.Linq;
using Inheritence = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MeterReading.Inheritence;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MeterReading
{
    /// <summary>
    /// The base class fixes the model type and the bean type; the four overrides here supply the
    /// field-by-field mapping for one meter reading and its inheritance rows.
    /// </summary>
    public class MeterReadingSerializer : ProcessForceUdoBeanSerializer<Models.Models.MeterReading.MeterReading, API.Documents.PlantMaintenance.MeterReading.IMeterReading>
    {

        /// <summary>
        /// Reads the bean and produces a fresh model, never modifying the bean; header fields are
        /// copied unconditionally, including null or default values.
        /// </summary>
        public override Models.Models.MeterReading.MeterReading ToModel(IMeterReading udo)
        {
            // A new model is created on every call, so the caller owns the result and nothing is
            // shared with earlier conversions.
            var model = new Models.Models.MeterReading.MeterReading();

            #region Header
            // `DocEntry`, `UserSign` and `Status` are read here, but among the writers only
            // `FillNewExtended` sends them back, through the string indexer.
            model.DocEntry = udo.DocEntry;
            model.DocNum = udo.DocNum;
            model.Series = udo.Series;

            //Informacje systemowe
            model.UserSign = udo.UserSign;
            model.Status = udo.Status;

            //Informacje - Pomiar
            model.U_MICode = udo.U_MICode;
            // An explicit enum-to-enum cast converts by underlying numeric value, not by name, so
            // the API and model enums must keep matching numbers for every member or values
            // silently change meaning.
            model.U_EntryType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.EntryType?)(udo.U_EntryType);
            model.U_Reading = udo.U_Reading;
            model.U_DerivedReading = udo.U_DerivedReading;
            model.U_TotalUsage = udo.U_TotalUsage;
            model.U_UsageSinceInstall = udo.U_UsageSinceInstall;
            model.U_PhysicalMeterCurrentUsage = udo.U_PhysicalMeterCurrentUsage;
            model.U_PhysicalMeterTotalUsage = udo.U_PhysicalMeterTotalUsage;
            model.U_MaintenanceOrder = udo.U_MaintenanceOrder;
            model.U_MaintenanceOrderCheckpointLineNum = udo.U_MaintenanceOrderCheckpointLineNum;
            model.U_FollowUpMaintenanceOrder = udo.U_FollowUpMaintenanceOrder;
            model.U_Date = udo.U_Date;
            model.U_Time = udo.U_Time;
            model.U_PhysicalMICode = udo.U_PhysicalMICode;
            // Same numeric-value cast as the other enums; an API value with no counterpart in the
            // model enum still converts, just to an unnamed number.
            model.U_Meter = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.Meter?)(udo.U_Meter);
            model.U_MeterType = udo.U_MeterType;
            model.U_MeterUnit = udo.U_MeterUnit;
            // The model and API `MeterReadingStatus` enums live in different namespaces, so they
            // stay in step only by numeric value.
            model.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MeterReadingStatus?)(udo.U_Status);
            model.U_CheckCode = udo.U_CheckCode;
            model.U_CheckScope = udo.U_CheckScope;
            model.U_CheckpointType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CheckpointType?)(udo.U_CheckpointType);
            model.U_FindCode = udo.U_FindCode;
            model.U_RequiredEntry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_RequiredEntry);
            model.U_Done = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Done);
            model.U_FollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_FollowUp);
            model.U_SourceFollowUp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FollowUpSource?)(udo.U_SourceFollowUp);
            model.U_IsCorrection = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IsCorrection);
            model.U_TemplateMainOrder = udo.U_TemplateMainOrder;
            model.U_MainOrderStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udo.U_MainOrderStatus);
            model.U_MainOrderPriority = udo.U_MainOrderPriority;
            model.U_Memo = udo.U_Memo;
            //Informacje - Wyliczenia
            model.U_Remarks = udo.U_Remarks;
            // `CreatedFromType` follows the same value-based enum cast; keep the two enum
            // definitions aligned when adding members.
            model.U_CreatedFromType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CreatedFromType?)(udo.U_CreatedFromType);
            model.U_LastReading = udo.U_LastReading;
            model.U_LastReadingDocument = udo.U_LastReadingDocument;
            model.U_CalculatedCurrentReading = udo.U_CalculatedCurrentReading;
            model.U_NumberTurnsOver = udo.U_NumberTurnsOver;
            model.U_ReadingsOrder = udo.U_ReadingsOrder;
            model.U_MaxValue = udo.U_MaxValue;
            #endregion

            // Copies the bean's `UDFsToModel` fields onto the header model after the fixed fields
            // are set; the same helper is applied to each child row below.
            UDFsToModel(udo, model);

            #region Inheritences
            // The list is always created, so a model from this method never has a null
            // `Inheritences`, even when the bean has no rows.
            model.Inheritences = new List<Inheritence>();
            // Only rows for which `IsRowFilled` is true are converted, so a blank trailing row on
            // the bean does not appear in the model; each child is treated as an
            // `IAdvancedUDOChildBean` to ask that question.
            udo.Inheritences.Where(udoInheritences => (udoInheritences as IAdvancedUDOChildBean).IsRowFilled()).ToList()
                .ForEach(udoInheritences =>
                {
                    // The row object is added to the list before its fields are set; since it is a
                    // reference, the later assignments still show up in the list.
                    var i = new Inheritence();
                    model.Inheritences.Add(i);
                    // `DocEntry`, `Object`, `LogInst` and `U_LineNum` are copied to the model, but
                    // `Update` and `FillNew` never write them back; `U_LineNum` is what `Update`
                    // later uses to find the matching bean row.
                    i.DocEntry = udoInheritences.DocEntry;
                    i.Object = udoInheritences.Object;
                    i.LogInst = udoInheritences.LogInst;
                    i.U_Level = udoInheritences.U_Level;
                    i.U_MICode = udoInheritences.U_MICode;
                    i.U_MeterType = udoInheritences.U_MeterType;
                    i.U_MeterUnit = udoInheritences.U_MeterUnit;
                    // `U_Inherited` is cast to the model `YesNoType` by numeric value, like the
                    // header enums.
                    i.U_Inherited = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoInheritences.U_Inherited);
                    i.U_Reading = udoInheritences.U_Reading;
                    i.U_DerivedReading = udoInheritences.U_DerivedReading;
                    i.U_CalculatedTotalUsage = udoInheritences.U_CalculatedTotalUsage;
                    i.U_CalculatedUsageSinceInstall = udoInheritences.U_CalculatedUsageSinceInstall;
                    i.U_TotalUsage = udoInheritences.U_TotalUsage;
                    i.U_UsageSinceInstall = udoInheritences.U_UsageSinceInstall;
                    i.U_LineNum = udoInheritences.U_LineNum;
                    // Each child row gets its own `UDFsToModel` pass, with the child bean as
                    // source and the child model as target.
                    UDFsToModel(udoInheritences, i);
                });
            #endregion
            // The returned model mirrors only the filled rows, in the order the bean enumerates
            // them.
            return model;
        }

        /// <summary>
        /// Patches an existing bean in place from the model and returns the same bean; header
        /// fields that are null in the model are left untouched, and child rows are synchronised by
        /// `U_LineNum`.
        /// </summary>
        public override IMeterReading Update(IMeterReading udo, Models.Models.MeterReading.MeterReading model)
        {
            #region Header
            // A null model value means "keep the current bean value", so a partial model updates
            // just the supplied fields; this also means no field can be cleared to null through
            // this method.
            if (model.DocNum != null)
                udo.DocNum = model.DocNum.Value;
            if (model.Series != null)
                udo.Series = model.Series.Value;

            //Informacje - Pomiar
            if (model.U_MICode != null)
                udo.U_MICode = model.U_MICode;
            // The model enum is cast back to the API enum by numeric value, the reverse of the
            // cast in `ToModel`.
            if (model.U_EntryType != null)
                udo.U_EntryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType)(model.U_EntryType.Value);
            // Numeric model values are converted to `double` for the bean, so any value the model
            // holds beyond `double` precision is rounded here.
            if (model.U_Reading != null)
                udo.U_Reading = (double)model.U_Reading.Value;
            if (model.U_DerivedReading != null)
                udo.U_DerivedReading = (double)model.U_DerivedReading.Value;
            if (model.U_TotalUsage != null)
                udo.U_TotalUsage = (double)model.U_TotalUsage.Value;
            if (model.U_UsageSinceInstall != null)
                udo.U_UsageSinceInstall = (double)model.U_UsageSinceInstall.Value;
            if (model.U_PhysicalMeterCurrentUsage != null)
                udo.U_PhysicalMeterCurrentUsage = (double)model.U_PhysicalMeterCurrentUsage.Value;
            if (model.U_PhysicalMeterTotalUsage != null)
                udo.U_PhysicalMeterTotalUsage = (double)model.U_PhysicalMeterTotalUsage.Value;
            if (model.U_MaintenanceOrder != null)
                udo.U_MaintenanceOrder = model.U_MaintenanceOrder;
            if (model.U_MaintenanceOrderCheckpointLineNum != null)
                udo.U_MaintenanceOrderCheckpointLineNum = model.U_MaintenanceOrderCheckpointLineNum.Value;
            if (model.U_FollowUpMaintenanceOrder != null)
                udo.U_FollowUpMaintenanceOrder = model.U_FollowUpMaintenanceOrder;
            // Date and time are only written when present; `.Value` is read after the null check,
            // so it cannot throw here.
            if (model.U_Date != null)
                udo.U_Date = model.U_Date.Value;
            if (model.U_Time != null)
                udo.U_Time = model.U_Time.Value;
            if (model.U_PhysicalMICode != null)
                udo.U_PhysicalMICode = model.U_PhysicalMICode;
            if (model.U_Meter != null)
                udo.U_Meter = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.Meter)(model.U_Meter.Value);
            if (model.U_MeterType != null)
                udo.U_MeterType = model.U_MeterType;
            if (model.U_MeterUnit != null)
                udo.U_MeterUnit = model.U_MeterUnit;
            if (model.U_Status != null)
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MeterReadingStatus)(model.U_Status.Value);
            if (model.U_CheckCode != null)
                udo.U_CheckCode = model.U_CheckCode;
            if (model.U_CheckScope != null)
                udo.U_CheckScope = model.U_CheckScope;
            if (model.U_CheckpointType != null)
                udo.U_CheckpointType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_CheckpointType.Value);
            if (model.U_FindCode != null)
                udo.U_FindCode = model.U_FindCode;
            if (model.U_RequiredEntry != null)
                udo.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
            if (model.U_Done != null)
                udo.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
            if (model.U_FollowUp != null)
                udo.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
            if (model.U_SourceFollowUp != null)
                udo.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
            if (model.U_IsCorrection != null)
                udo.U_IsCorrection = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsCorrection.Value);
            if (model.U_TemplateMainOrder != null)
                udo.U_TemplateMainOrder = model.U_TemplateMainOrder;
            if (model.U_MainOrderStatus != null)
                udo.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);
            if (model.U_MainOrderPriority != null)
                udo.U_MainOrderPriority = model.U_MainOrderPriority;
            if (model.U_Memo != null)
                udo.U_Memo = model.U_Memo;
            //Informacje - Wyliczenia
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            // `CreatedFromType` uses the same numeric-value enum cast; adding an enum member on
            // one side only breaks the round trip.
            if (model.U_CreatedFromType != null)
                udo.U_CreatedFromType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.CreatedFromType)(model.U_CreatedFromType.Value);
            if (model.U_LastReading != null)
                udo.U_LastReading = (double)model.U_LastReading.Value;
            if (model.U_LastReadingDocument != null)
                udo.U_LastReadingDocument = model.U_LastReadingDocument;
            if (model.U_CalculatedCurrentReading != null)
                udo.U_CalculatedCurrentReading = (double)model.U_CalculatedCurrentReading.Value;
            // `U_NumberTurnsOver` and `U_ReadingsOrder` are assigned without a cast, so their
            // model and bean types already agree.
            if (model.U_NumberTurnsOver != null)
                udo.U_NumberTurnsOver = model.U_NumberTurnsOver.Value;
            if (model.U_ReadingsOrder != null)
                udo.U_ReadingsOrder = model.U_ReadingsOrder.Value;
            if (model.U_MaxValue != null)
                udo.U_MaxValue = (double)model.U_MaxValue.Value;
            #endregion

            // The header's `UDFsToUdo` pass runs after the fixed header fields and before the
            // child rows, with the same third argument as every other call here.
            UDFsToUdo(udo, model, true);

            #region Inheritences
            // A null list is treated as empty, which makes the deletion step below remove every
            // existing child row, because no model row can match any of them.
            if (model.Inheritences == null)
                model.Inheritences = new List<Inheritence>();

            // `Childs` is the master bean's collection of all inheritance rows; it serves both to
            // pick rows to delete and to look up rows by `U_LineNum` later.
            var inheritencesMasterBean = (udo.Inheritences as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A child is deleted when no model row has its `U_LineNum` or when it is not filled.
            // Example: bean rows with `U_LineNum` 1, 2, 3 at positions 0, 1, 2 and model rows 1
            // and 3 delete position 1 only. `OrderByDescending` buffers all positions before the
            // loop starts, and removing higher positions first keeps the lower positions still to
            // be removed valid.
            foreach (var currentpos in inheritencesMasterBean.Where(childBean => !model.Inheritences.Any(inheritences => (childBean as API.Documents.PlantMaintenance.MeterReading.IInheritence).U_LineNum == inheritences.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                // Rows are removed by position, not by `U_LineNum`, which is why the positions
                // were collected and sorted first.
                udo.Inheritences.DelRowAtPos(currentpos);
            }

            // Model rows are applied in list order; if one throws, rows earlier in the list have
            // already been written to the bean.
            model.Inheritences.ForEach(inheritences =>
            {
                API.Documents.PlantMaintenance.MeterReading.IInheritence udoInheritences;
                // A `U_LineNum` of 0 marks a row that does not exist on the bean yet, so it is
                // appended rather than matched.
                if (inheritences.U_LineNum == 0)
                {
                    // The cursor is moved to the last row. If that row already holds data, a new
                    // row is added and selected; otherwise the empty last row is reused, so
                    // repeated calls do not pile up blank rows.
                    udo.Inheritences.SetCurrentLine(udo.Inheritences.Count - 1);
                    if ((udo.Inheritences as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Inheritences.Add();
                        udo.Inheritences.SetCurrentLine(udo.Inheritences.Count - 1);
                    }
                    // The cursor object itself becomes the target, so the assignments below go to
                    // whichever line is current.
                    udoInheritences = udo.Inheritences;
                }
                else
                {
                    // An existing row is located by `U_LineNum` among the master's children. Those
                    // children are separate row beans, so writes to them do not move the
                    // `Inheritences` cursor.
                    udoInheritences = inheritencesMasterBean.FirstOrDefault(childBean => (childBean as API.Documents.PlantMaintenance.MeterReading.IInheritence).U_LineNum == inheritences.U_LineNum) as API.Documents.PlantMaintenance.MeterReading.IInheritence;
                    if (udoInheritences == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.IInheritence.U_LineNum", $"{inheritences.U_LineNum}");
                    }
                }
                // Child fields follow the same rule as the header: null in the model leaves the
                // bean value unchanged. `U_LineNum` is never written here, because it is the
                // matching key.
                if (inheritences.U_Level != null)
                    udoInheritences.U_Level = inheritences.U_Level;
                if (inheritences.U_MICode != null)
                    udoInheritences.U_MICode = inheritences.U_MICode;
                if (inheritences.U_MeterType != null)
                    udoInheritences.U_MeterType = inheritences.U_MeterType;
                if (inheritences.U_MeterUnit != null)
                    udoInheritences.U_MeterUnit = inheritences.U_MeterUnit;
                // `U_Inherited` is converted back to the API `YesNoType` by numeric value.
                if (inheritences.U_Inherited != null)
                    udoInheritences.U_Inherited = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(inheritences.U_Inherited.Value);
                if (inheritences.U_Reading != null)
                    udoInheritences.U_Reading = (double)inheritences.U_Reading.Value;
                if (inheritences.U_DerivedReading != null)
                    udoInheritences.U_DerivedReading = (double)inheritences.U_DerivedReading.Value;
                if (inheritences.U_CalculatedTotalUsage != null)
                    udoInheritences.U_CalculatedTotalUsage = (double)inheritences.U_CalculatedTotalUsage.Value;
                if (inheritences.U_CalculatedUsageSinceInstall != null)
                    udoInheritences.U_CalculatedUsageSinceInstall = (double)inheritences.U_CalculatedUsageSinceInstall.Value;
                if (inheritences.U_TotalUsage != null)
                    udoInheritences.U_TotalUsage = (double)inheritences.U_TotalUsage.Value;
                if (inheritences.U_UsageSinceInstall != null)
                    udoInheritences.U_UsageSinceInstall = (double)inheritences.U_UsageSinceInstall.Value;
                // Each child's `UDFsToUdo` pass targets the same row that received the fixed
                // fields, whether that is the cursor or a looked-up bean.
                UDFsToUdo(udoInheritences, inheritences, true);
            });
            #endregion

            // The same bean that was passed in is returned, now modified.
            return udo;
        }

        /// <summary>
        /// Populates a new bean from the model. The header mapping is identical to `Update`, so a
        /// mapping change must be repeated in all three writers; the difference lies in how child
        /// rows are built.
        /// </summary>
        public override IMeterReading FillNew(IMeterReading udo, Models.Models.MeterReading.MeterReading model)
        {
            #region Header
            // `DocNum` and `Series` are only set when supplied, leaving any values the bean
            // already holds otherwise.
            if (model.DocNum != null)
                udo.DocNum = model.DocNum.Value;
            if (model.Series != null)
                udo.Series = model.Series.Value;

            //Informacje - Pomiar
            if (model.U_MICode != null)
                udo.U_MICode = model.U_MICode;
            if (model.U_EntryType != null)
                udo.U_EntryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType)(model.U_EntryType.Value);
            if (model.U_Reading != null)
                udo.U_Reading = (double)model.U_Reading.Value;
            if (model.U_DerivedReading != null)
                udo.U_DerivedReading = (double)model.U_DerivedReading.Value;
            if (model.U_TotalUsage != null)
                udo.U_TotalUsage = (double)model.U_TotalUsage.Value;
            if (model.U_UsageSinceInstall != null)
                udo.U_UsageSinceInstall = (double)model.U_UsageSinceInstall.Value;
            if (model.U_PhysicalMeterCurrentUsage != null)
                udo.U_PhysicalMeterCurrentUsage = (double)model.U_PhysicalMeterCurrentUsage.Value;
            if (model.U_PhysicalMeterTotalUsage != null)
                udo.U_PhysicalMeterTotalUsage = (double)model.U_PhysicalMeterTotalUsage.Value;
            if (model.U_MaintenanceOrder != null)
                udo.U_MaintenanceOrder = model.U_MaintenanceOrder;
            if (model.U_MaintenanceOrderCheckpointLineNum != null)
                udo.U_MaintenanceOrderCheckpointLineNum = model.U_MaintenanceOrderCheckpointLineNum.Value;
            if (model.U_FollowUpMaintenanceOrder != null)
                udo.U_FollowUpMaintenanceOrder = model.U_FollowUpMaintenanceOrder;
            if (model.U_Date != null)
                udo.U_Date = model.U_Date.Value;
            if (model.U_Time != null)
                udo.U_Time = model.U_Time.Value;
            if (model.U_PhysicalMICode != null)
                udo.U_PhysicalMICode = model.U_PhysicalMICode;
            if (model.U_Meter != null)
                udo.U_Meter = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.Meter)(model.U_Meter.Value);
            if (model.U_MeterType != null)
                udo.U_MeterType = model.U_MeterType;
            if (model.U_MeterUnit != null)
                udo.U_MeterUnit = model.U_MeterUnit;
            if (model.U_Status != null)
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MeterReadingStatus)(model.U_Status.Value);
            if (model.U_CheckCode != null)
                udo.U_CheckCode = model.U_CheckCode;
            if (model.U_CheckScope != null)
                udo.U_CheckScope = model.U_CheckScope;
            if (model.U_CheckpointType != null)
                udo.U_CheckpointType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_CheckpointType.Value);
            if (model.U_FindCode != null)
                udo.U_FindCode = model.U_FindCode;
            if (model.U_RequiredEntry != null)
                udo.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
            if (model.U_Done != null)
                udo.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
            if (model.U_FollowUp != null)
                udo.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
            if (model.U_SourceFollowUp != null)
                udo.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
            if (model.U_IsCorrection != null)
                udo.U_IsCorrection = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsCorrection.Value);
            if (model.U_TemplateMainOrder != null)
                udo.U_TemplateMainOrder = model.U_TemplateMainOrder;
            if (model.U_MainOrderStatus != null)
                udo.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);
            if (model.U_MainOrderPriority != null)
                udo.U_MainOrderPriority = model.U_MainOrderPriority;
            if (model.U_Memo != null)
                udo.U_Memo = model.U_Memo;
            //Informacje - Wyliczenia
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_CreatedFromType != null)
                udo.U_CreatedFromType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.CreatedFromType)(model.U_CreatedFromType.Value);
            if (model.U_LastReading != null)
                udo.U_LastReading = (double)model.U_LastReading.Value;
            if (model.U_LastReadingDocument != null)
                udo.U_LastReadingDocument = model.U_LastReadingDocument;
            if (model.U_CalculatedCurrentReading != null)
                udo.U_CalculatedCurrentReading = (double)model.U_CalculatedCurrentReading.Value;
            if (model.U_NumberTurnsOver != null)
                udo.U_NumberTurnsOver = model.U_NumberTurnsOver.Value;
            if (model.U_ReadingsOrder != null)
                udo.U_ReadingsOrder = model.U_ReadingsOrder.Value;
            if (model.U_MaxValue != null)
                udo.U_MaxValue = (double)model.U_MaxValue.Value;
            #endregion

            // The header's `UDFsToUdo` pass runs once the fixed header fields are in place.
            UDFsToUdo(udo, model, true);

            #region Inheritences
            // Null becomes an empty list, so only the deletion step below can change the rows, and
            // nothing is appended.
            if (model.Inheritences == null)
                model.Inheritences = new List<Inheritence>();

            // All current children of the new bean are taken from the master, including rows the
            // bean may already carry before this method runs.
            var inheritencesMasterBean = (udo.Inheritences as IAdvancedUDOChildBean).IMasterBean.Childs;
            // `WithDefauls` is read with `.Value`, so it must hold a value. When it is false,
            // every existing row is removed before model rows are appended; when true, existing
            // rows stay and model rows follow them.
            if (!model.WithDefauls.Value)
            {
                // All positions are buffered and sorted highest first before any deletion, so each
                // remaining position stays valid; for example, positions 0, 1, 2 are removed as 2,
                // 1, 0.
                foreach (var currentpos in inheritencesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Inheritences.DelRowAtPos(currentpos);
                }
            }

            // Every model row is appended as a new line regardless of its `U_LineNum`, which is
            // not copied, so no matching or not-found check happens here.
            model.Inheritences.ForEach(inheritences =>
            {
                // Same cursor rule as in `Update`: reuse an empty last row, otherwise add one and
                // select it before writing.
                udo.Inheritences.SetCurrentLine(udo.Inheritences.Count - 1);
                if ((udo.Inheritences as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Inheritences.Add();
                    udo.Inheritences.SetCurrentLine(udo.Inheritences.Count - 1);
                }
                // The writes go through the `udo.Inheritences` cursor, so they land on the line
                // selected just above.
                if (inheritences.U_Level != null)
                    udo.Inheritences.U_Level = inheritences.U_Level;
                if (inheritences.U_MICode != null)
                    udo.Inheritences.U_MICode = inheritences.U_MICode;
                if (inheritences.U_MeterType != null)
                    udo.Inheritences.U_MeterType = inheritences.U_MeterType;
                if (inheritences.U_MeterUnit != null)
                    udo.Inheritences.U_MeterUnit = inheritences.U_MeterUnit;
                if (inheritences.U_Inherited != null)
                    udo.Inheritences.U_Inherited = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(inheritences.U_Inherited.Value);
                if (inheritences.U_Reading != null)
                    udo.Inheritences.U_Reading = (double)inheritences.U_Reading.Value;
                if (inheritences.U_DerivedReading != null)
                    udo.Inheritences.U_DerivedReading = (double)inheritences.U_DerivedReading.Value;
                if (inheritences.U_CalculatedTotalUsage != null)
                    udo.Inheritences.U_CalculatedTotalUsage = (double)inheritences.U_CalculatedTotalUsage.Value;
                if (inheritences.U_CalculatedUsageSinceInstall != null)
                    udo.Inheritences.U_CalculatedUsageSinceInstall = (double)inheritences.U_CalculatedUsageSinceInstall.Value;
                if (inheritences.U_TotalUsage != null)
                    udo.Inheritences.U_TotalUsage = (double)inheritences.U_TotalUsage.Value;
                if (inheritences.U_UsageSinceInstall != null)
                    udo.Inheritences.U_UsageSinceInstall = (double)inheritences.U_UsageSinceInstall.Value;
                // The child's `UDFsToUdo` pass targets the cursor, so it must run before the next
                // iteration moves the current line.
                UDFsToUdo(udo.Inheritences, inheritences, true);
            });
            #endregion
            // Returns the populated input bean, not a copy.
            return udo;
        }

        /// <summary>
        /// Works like `FillNew`, but also writes system fields through the string indexer, both on
        /// the header and on each child row, before applying the model values.
        /// </summary>
        protected override IMeterReading FillNewExtended(IMeterReading udo, Models.Models.MeterReading.MeterReading model)
        {
            #region Header
            // `DocEntry`, `UserSign` and `Status` are assigned unconditionally, unlike the
            // null-checked fields below, so a null model value is passed to the indexer as is.
            udo["DocEntry"] = model.DocEntry;
            udo["UserSign"] = model.UserSign;
            udo["Status"] = model.Status;
            // From here the header follows the same null-skipping mapping as `Update` and
            // `FillNew`.
            if (model.DocNum != null)
                udo.DocNum = model.DocNum.Value;
            if (model.Series != null)
                udo.Series = model.Series.Value;

            //Informacje - Pomiar
            if (model.U_MICode != null)
                udo.U_MICode = model.U_MICode;
            if (model.U_EntryType != null)
                udo.U_EntryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType)(model.U_EntryType.Value);
            if (model.U_Reading != null)
                udo.U_Reading = (double)model.U_Reading.Value;
            if (model.U_DerivedReading != null)
                udo.U_DerivedReading = (double)model.U_DerivedReading.Value;
            if (model.U_TotalUsage != null)
                udo.U_TotalUsage = (double)model.U_TotalUsage.Value;
            if (model.U_UsageSinceInstall != null)
                udo.U_UsageSinceInstall = (double)model.U_UsageSinceInstall.Value;
            if (model.U_PhysicalMeterCurrentUsage != null)
                udo.U_PhysicalMeterCurrentUsage = (double)model.U_PhysicalMeterCurrentUsage.Value;
            if (model.U_PhysicalMeterTotalUsage != null)
                udo.U_PhysicalMeterTotalUsage = (double)model.U_PhysicalMeterTotalUsage.Value;
            if (model.U_MaintenanceOrder != null)
                udo.U_MaintenanceOrder = model.U_MaintenanceOrder;
            if (model.U_MaintenanceOrderCheckpointLineNum != null)
                udo.U_MaintenanceOrderCheckpointLineNum = model.U_MaintenanceOrderCheckpointLineNum.Value;
            if (model.U_FollowUpMaintenanceOrder != null)
                udo.U_FollowUpMaintenanceOrder = model.U_FollowUpMaintenanceOrder;
            if (model.U_Date != null)
                udo.U_Date = model.U_Date.Value;
            if (model.U_Time != null)
                udo.U_Time = model.U_Time.Value;
            if (model.U_PhysicalMICode != null)
                udo.U_PhysicalMICode = model.U_PhysicalMICode;
            if (model.U_Meter != null)
                udo.U_Meter = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.Meter)(model.U_Meter.Value);
            if (model.U_MeterType != null)
                udo.U_MeterType = model.U_MeterType;
            if (model.U_MeterUnit != null)
                udo.U_MeterUnit = model.U_MeterUnit;
            if (model.U_Status != null)
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MeterReadingStatus)(model.U_Status.Value);
            if (model.U_CheckCode != null)
                udo.U_CheckCode = model.U_CheckCode;
            if (model.U_CheckScope != null)
                udo.U_CheckScope = model.U_CheckScope;
            if (model.U_CheckpointType != null)
                udo.U_CheckpointType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(model.U_CheckpointType.Value);
            if (model.U_FindCode != null)
                udo.U_FindCode = model.U_FindCode;
            if (model.U_RequiredEntry != null)
                udo.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RequiredEntry.Value);
            if (model.U_Done != null)
                udo.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Done.Value);
            if (model.U_FollowUp != null)
                udo.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FollowUp.Value);
            if (model.U_SourceFollowUp != null)
                udo.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(model.U_SourceFollowUp.Value);
            if (model.U_IsCorrection != null)
                udo.U_IsCorrection = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsCorrection.Value);
            if (model.U_TemplateMainOrder != null)
                udo.U_TemplateMainOrder = model.U_TemplateMainOrder;
            if (model.U_MainOrderStatus != null)
                udo.U_MainOrderStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MainOrderStatus.Value);
            if (model.U_MainOrderPriority != null)
                udo.U_MainOrderPriority = model.U_MainOrderPriority;
            if (model.U_Memo != null)
                udo.U_Memo = model.U_Memo;
            //Informacje - Wyliczenia
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_CreatedFromType != null)
                udo.U_CreatedFromType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.CreatedFromType)(model.U_CreatedFromType.Value);
            if (model.U_LastReading != null)
                udo.U_LastReading = (double)model.U_LastReading.Value;
            if (model.U_LastReadingDocument != null)
                udo.U_LastReadingDocument = model.U_LastReadingDocument;
            if (model.U_CalculatedCurrentReading != null)
                udo.U_CalculatedCurrentReading = (double)model.U_CalculatedCurrentReading.Value;
            if (model.U_NumberTurnsOver != null)
                udo.U_NumberTurnsOver = model.U_NumberTurnsOver.Value;
            if (model.U_ReadingsOrder != null)
                udo.U_ReadingsOrder = model.U_ReadingsOrder.Value;
            if (model.U_MaxValue != null)
                udo.U_MaxValue = (double)model.U_MaxValue.Value;
            #endregion

            // The header's `UDFsToUdo` pass runs after both the indexer-written system fields and
            // the typed fields.
            UDFsToUdo(udo, model, true);

            #region Inheritences
            if (model.Inheritences == null)
                model.Inheritences = new List<Inheritence>();

            // The child collection is read from the master bean, as in `FillNew`, to decide which
            // rows to clear.
            var inheritencesMasterBean = (udo.Inheritences as IAdvancedUDOChildBean).IMasterBean.Childs;
            // `WithDefauls` must hold a value; false clears all existing rows first, while true
            // appends the model rows after them.
            if (!model.WithDefauls.Value)
            {
                foreach (var currentpos in inheritencesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Inheritences.DelRowAtPos(currentpos);
                }
            }

            // Rows are appended in model order, one new or reused line per model row.
            model.Inheritences.ForEach(inheritences =>
            {
                // The cursor must be positioned and, if needed, extended before the indexer writes
                // below, because they target the current line.
                udo.Inheritences.SetCurrentLine(udo.Inheritences.Count - 1);
                if ((udo.Inheritences as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Inheritences.Add();
                    udo.Inheritences.SetCurrentLine(udo.Inheritences.Count - 1);
                }
                // The row's `DocEntry`, `Object`, `LogInst` and `U_LineNum` are written
                // unconditionally through the indexer, so the appended line carries the model's
                // own `U_LineNum` instead of being numbered anew.
                udo.Inheritences["DocEntry"] = inheritences.DocEntry;
                udo.Inheritences["Object"] = inheritences.Object;
                udo.Inheritences["LogInst"] = inheritences.LogInst;
                udo.Inheritences["U_LineNum"] = inheritences.U_LineNum;
                // The remaining child fields use the usual null-skipping rule after the system
                // fields are set.
                if (inheritences.U_Level != null)
                    udo.Inheritences.U_Level = inheritences.U_Level;
                if (inheritences.U_MICode != null)
                    udo.Inheritences.U_MICode = inheritences.U_MICode;
                if (inheritences.U_MeterType != null)
                    udo.Inheritences.U_MeterType = inheritences.U_MeterType;
                if (inheritences.U_MeterUnit != null)
                    udo.Inheritences.U_MeterUnit = inheritences.U_MeterUnit;
                if (inheritences.U_Inherited != null)
                    udo.Inheritences.U_Inherited = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(inheritences.U_Inherited.Value);
                if (inheritences.U_Reading != null)
                    udo.Inheritences.U_Reading = (double)inheritences.U_Reading.Value;
                if (inheritences.U_DerivedReading != null)
                    udo.Inheritences.U_DerivedReading = (double)inheritences.U_DerivedReading.Value;
                if (inheritences.U_CalculatedTotalUsage != null)
                    udo.Inheritences.U_CalculatedTotalUsage = (double)inheritences.U_CalculatedTotalUsage.Value;
                if (inheritences.U_CalculatedUsageSinceInstall != null)
                    udo.Inheritences.U_CalculatedUsageSinceInstall = (double)inheritences.U_CalculatedUsageSinceInstall.Value;
                if (inheritences.U_TotalUsage != null)
                    udo.Inheritences.U_TotalUsage = (double)inheritences.U_TotalUsage.Value;
                if (inheritences.U_UsageSinceInstall != null)
                    udo.Inheritences.U_UsageSinceInstall = (double)inheritences.U_UsageSinceInstall.Value;
                // The child's `UDFsToUdo` pass must finish before the next model row moves the
                // cursor.
                UDFsToUdo(udo.Inheritences, inheritences, true);
            });
            #endregion
            // Returns the same bean, now holding the system fields, header values and appended
            // rows.
            return udo;
        }
    }
}
