/*
 * Copies one serviced-MI line between the ProcessForce UDO child bean (IServicedMI) and the
 * plugin's ServicedMI model, in both directions. ToModel reads every typed field off the bean into
 * a fresh model. Update, FillNew and FillNewExtended write a model back onto a bean, copying only
 * the fields the model carries as non-null, so absent values leave the bean as it was. Enum fields
 * cross between the API enums and the plugin's own enums by numeric cast, one way on read and the
 * other way on write. Each path ends by passing the same bean and model to the base class's UDF
 * helper, after the typed fields are set.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    /// <summary>
    /// Concrete serializer bound to the ServicedMI/IServicedMI pair through the generic base, which
    /// supplies UDFsToModel and UDFsToUdo. FillNewExtended is a protected override, and nothing in
    /// this class calls it.
    /// </summary>
    public class ServicedMISerializer : ProcessForceUdoChildBeanSerializer<ServicedMI, IServicedMI>
    {
        /// <summary>
        /// Builds the model in a single object initializer, so the result is fully populated before
        /// UDFsToModel sees it. Strings are handed over as the same references, and numbers, dates
        /// and times are read straight off the bean. Nothing is validated or defaulted here, so
        /// whatever the bean holds, empty strings included, reaches the model unchanged.
        /// </summary>
        public override ServicedMI ToModel(IServicedMI udoChild)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;

            // Enum fields use a nullable cast from the API enum to the model enum. C# converts by
            // underlying number, so an API member with value 2 becomes whichever model member has
            // value 2. A number with no named model member is carried over as a bare number rather
            // than rejected.
            var result = new ServicedMI()
            {
                U_LineCode = udoChild.U_LineCode,
                U_PMType = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PMScheduleType?)(udoChild.U_PMType)),
                U_MICode = udoChild.U_MICode,
                U_Description = udoChild.U_Description,
                U_MIClassCode = udoChild.U_MIClassCode,
                U_MICategoryCode = udoChild.U_MICategoryCode,
                U_EMType = udoChild.U_EMType,
                U_MeterUnit = udoChild.U_MeterUnit,
                U_MOTemplate = udoChild.U_MOTemplate,
                U_MOClassCode = udoChild.U_MOClassCode,
                U_MOCategoryCode = udoChild.U_MOCategoryCode,
                U_MOType = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderType?)(udoChild.U_MOType)),
                U_MOStatus = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChild.U_MOStatus)),
                U_MOPriority = udoChild.U_MOPriority,
                U_MODuration = (udoChild.U_MODuration),
                U_HoursPerDay = (udoChild.U_HoursPerDay),
                U_TimeBased = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_TimeBased)),
                U_StartingDate = (udoChild.U_StartingDate),
                U_StartingTime = (udoChild.U_StartingTime),
                U_RequiredDate = (udoChild.U_RequiredDate),
                U_RequiredTime = (udoChild.U_RequiredTime),
                U_CurrentTriggerDate = (udoChild.U_CurrentTriggerDate),
                U_CurrentTriggerTime = (udoChild.U_CurrentTriggerTime),
                U_LastTriggerDate = (udoChild.U_LastTriggerDate),
                U_LastTriggerTime = (udoChild.U_LastTriggerTime),
                U_LastServiceEndDate = (udoChild.U_LastServiceEndDate),
                U_LastServiceEndTime = (udoChild.U_LastServiceEndTime),
                U_PerformEvery = (udoChild.U_PerformEvery),
                U_PerformEveryType = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PerformEveryType?)(udoChild.U_PerformEveryType)),
                U_FreqWarning = (udoChild.U_FreqWarning),
                U_FreqWarningType = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.FrequencyWarningType?)(udoChild.U_FreqWarningType)),
                U_MeterBased = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_MeterBased)),
                U_Extluding = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Extluding)),
                U_TriggeredBy = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PMTriggeredBy?)(udoChild.U_TriggeredBy)),

                U_StartingValue = (udoChild.U_StartingValue),
                U_RequiredMeterValue = (udoChild.U_RequiredMeterValue),
                U_CurrentTriggerValue = (udoChild.U_CurrentTriggerValue),
                U_LastTriggerValue = (udoChild.U_LastTriggerValue),
                U_MeterReading = (udoChild.U_MeterReading),
                U_LastServiceEndValue = (udoChild.U_LastServiceEndValue),
                U_LastServiceEndMeterReading = (udoChild.U_LastServiceEndMeterReading),
                U_MeterInterval = (udoChild.U_MeterInterval),
                U_MeterWarning = (udoChild.U_MeterWarning),

                U_AssignedTo = udoChild.U_AssignedTo,
                U_LastMODocEntry = (udoChild.U_LastMODocEntry),
                U_DeactivatedDate = (udoChild.U_DeactivatedDate),
                U_OutOfService = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_OutOfService)),


                U_LineNum = udoChild.U_LineNum
            };
            // Runs last, so UDF handling sees a model whose typed fields are already set. The
            // method returns the same object that was filled above.
            UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// Applies a partial update to the bean passed in and returns that same bean. Each typed
        /// field is copied only when the model's value is non-null, so a caller can send just the
        /// fields it wants changed. Because null means "keep", this path cannot clear a field to
        /// null. U_LineNum is never written here, so the bean keeps its line number.
        /// </summary>
        public override IServicedMI Update(IServicedMI udoChild, ServicedMI model)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;
            // For strings the guard is a null test only. U_Description = null leaves the bean's
            // text alone, while an empty string passes the guard and overwrites the text with an
            // empty one.
            if (model.U_LineCode != null)
                udoChild.U_LineCode = model.U_LineCode;

            // Model-to-API enum conversion is the reverse numeric cast of the one in ToModel.
            // .Value cannot throw here because the guard has just ruled out null. Both enum types
            // must keep matching numbers, or a value that is written and then read back comes out
            // as a different member.
            if (model.U_PMType != null)
                udoChild.U_PMType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMScheduleType)(model.U_PMType.Value);

            if (model.U_MICode != null)
                udoChild.U_MICode = model.U_MICode;

            if (model.U_Description != null)
                udoChild.U_Description = model.U_Description;

            if (model.U_MIClassCode != null)
                udoChild.U_MIClassCode = model.U_MIClassCode;

            if (model.U_MICategoryCode != null)
                udoChild.U_MICategoryCode = model.U_MICategoryCode;

            if (model.U_EMType != null)
                udoChild.U_EMType = model.U_EMType;

            if (model.U_MeterUnit != null)
                udoChild.U_MeterUnit = model.U_MeterUnit;

            if (model.U_MOTemplate != null)
                udoChild.U_MOTemplate = model.U_MOTemplate;

            if (model.U_MOClassCode != null)
                udoChild.U_MOClassCode = model.U_MOClassCode;

            if (model.U_MOCategoryCode != null)
                udoChild.U_MOCategoryCode = model.U_MOCategoryCode;

            if (model.U_MOType != null)
                udoChild.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value);

            if (model.U_MOStatus != null)
                udoChild.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value);

            if (model.U_MOPriority != null)
                udoChild.U_MOPriority = model.U_MOPriority;

            // For nullable value fields the guard and the .Value unwrap work together. With
            // U_MODuration = null the bean keeps its duration, while 0 is a real value and
            // overwrites it.
            if (model.U_MODuration != null)
                udoChild.U_MODuration = model.U_MODuration.Value;

            if (model.U_HoursPerDay != null)
                udoChild.U_HoursPerDay = model.U_HoursPerDay.Value;

            // The yes/no flags convert to the shared API.Enumerators.YesNoType, not to a
            // plant-maintenance enum. U_MeterBased, U_Extluding and U_OutOfService use the same
            // cast.
            if (model.U_TimeBased != null)
                udoChild.U_TimeBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TimeBased.Value);

            // Dates and times are separate fields with separate guards. A model carrying only
            // U_StartingDate changes the date while the bean keeps its earlier U_StartingTime. To
            // move the whole starting moment, a caller must send both fields.
            if (model.U_StartingDate != null)
                udoChild.U_StartingDate = model.U_StartingDate.Value;

            if (model.U_StartingTime != null)
                udoChild.U_StartingTime = model.U_StartingTime.Value;

            if (model.U_RequiredDate != null)
                udoChild.U_RequiredDate = model.U_RequiredDate.Value;

            if (model.U_RequiredTime != null)
                udoChild.U_RequiredTime = model.U_RequiredTime.Value;

            if (model.U_CurrentTriggerDate != null)
                udoChild.U_CurrentTriggerDate = model.U_CurrentTriggerDate.Value;

            if (model.U_CurrentTriggerTime != null)
                udoChild.U_CurrentTriggerTime = model.U_CurrentTriggerTime.Value;

            if (model.U_LastTriggerDate != null)
                udoChild.U_LastTriggerDate = model.U_LastTriggerDate.Value;

            if (model.U_LastTriggerTime != null)
                udoChild.U_LastTriggerTime = model.U_LastTriggerTime.Value;

            if (model.U_LastServiceEndDate != null)
                udoChild.U_LastServiceEndDate = model.U_LastServiceEndDate.Value;

            if (model.U_LastServiceEndTime != null)
                udoChild.U_LastServiceEndTime = model.U_LastServiceEndTime.Value;

            // The interval count and its unit are guarded independently. Sending U_PerformEvery =
            // 3 without U_PerformEveryType keeps the bean's existing unit, so the meaning of 3
            // depends on what the bean already held.
            if (model.U_PerformEvery != null)
                udoChild.U_PerformEvery = model.U_PerformEvery.Value;

            if (model.U_PerformEveryType != null)
                udoChild.U_PerformEveryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PerformEveryType)(model.U_PerformEveryType.Value);

            if (model.U_FreqWarning != null)
                udoChild.U_FreqWarning = model.U_FreqWarning.Value;

            // The warning type is cast to the enum in PlantMaintenance.Schedule, whereas the other
            // plant-maintenance enums here map to PlantMaintenance.Common.
            if (model.U_FreqWarningType != null)
                udoChild.U_FreqWarningType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.FrequencyWarningType)(model.U_FreqWarningType.Value);

            if (model.U_MeterBased != null)
                udoChild.U_MeterBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MeterBased.Value);

            if (model.U_Extluding != null)
                udoChild.U_Extluding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Extluding.Value);

            // U_TriggeredBy is set independently of U_TimeBased and U_MeterBased. Nothing here
            // checks that these three agree with one another.
            if (model.U_TriggeredBy != null)
                udoChild.U_TriggeredBy = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMTriggeredBy)(model.U_TriggeredBy.Value);

            // Meter values are cast explicitly to double when they are written to the bean.
            // ToModel reads the same fields back without any cast.
            if (model.U_StartingValue != null)
                udoChild.U_StartingValue = (double)model.U_StartingValue.Value;

            if (model.U_RequiredMeterValue != null)
                udoChild.U_RequiredMeterValue = (double)model.U_RequiredMeterValue.Value;

            if (model.U_CurrentTriggerValue != null)
                udoChild.U_CurrentTriggerValue = (double)model.U_CurrentTriggerValue.Value;

            if (model.U_LastTriggerValue != null)
                udoChild.U_LastTriggerValue = (double)model.U_LastTriggerValue.Value;

            // U_MeterReading and U_LastServiceEndMeterReading are assigned without a cast, unlike
            // the neighbouring meter values, so their model type converts implicitly to the bean's
            // type.
            if (model.U_MeterReading != null)
                udoChild.U_MeterReading = model.U_MeterReading.Value;

            if (model.U_LastServiceEndValue != null)
                udoChild.U_LastServiceEndValue = (double)model.U_LastServiceEndValue.Value;

            if (model.U_LastServiceEndMeterReading != null)
                udoChild.U_LastServiceEndMeterReading = model.U_LastServiceEndMeterReading.Value;

            if (model.U_MeterInterval != null)
                udoChild.U_MeterInterval = (double)model.U_MeterInterval.Value;

            if (model.U_MeterWarning != null)
                udoChild.U_MeterWarning = (double)model.U_MeterWarning.Value;

            if (model.U_AssignedTo != null)
                udoChild.U_AssignedTo = model.U_AssignedTo;

            // A null U_LastMODocEntry keeps the bean's existing value. Like every other field
            // here, this path has no way to reset it.
            if (model.U_LastMODocEntry != null)
                udoChild.U_LastMODocEntry = model.U_LastMODocEntry.Value;

            if (model.U_DeactivatedDate != null)
                udoChild.U_DeactivatedDate = model.U_DeactivatedDate.Value;

            // U_OutOfService and U_DeactivatedDate are separate guarded fields, and nothing here
            // ties one to the other.
            if (model.U_OutOfService != null)
                udoChild.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_OutOfService.Value);


            // UDF values are applied after the typed ones. If UDFsToUdo writes a field that was
            // also set above, its value is the one left on the bean.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Fills a newly created bean using the same null-guarded assignments as Update, in the
        /// same order. Fields the model omits keep whatever the new bean starts with, and U_LineNum
        /// is again left alone.
        /// </summary>
        public override IServicedMI FillNew(IServicedMI udoChild, ServicedMI model)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;

            if (model.U_LineCode != null)
                udoChild.U_LineCode = model.U_LineCode;

            if (model.U_PMType != null)
                udoChild.U_PMType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMScheduleType)(model.U_PMType.Value);

            if (model.U_MICode != null)
                udoChild.U_MICode = model.U_MICode;

            if (model.U_Description != null)
                udoChild.U_Description = model.U_Description;

            if (model.U_MIClassCode != null)
                udoChild.U_MIClassCode = model.U_MIClassCode;

            if (model.U_MICategoryCode != null)
                udoChild.U_MICategoryCode = model.U_MICategoryCode;

            if (model.U_EMType != null)
                udoChild.U_EMType = model.U_EMType;

            if (model.U_MeterUnit != null)
                udoChild.U_MeterUnit = model.U_MeterUnit;

            if (model.U_MOTemplate != null)
                udoChild.U_MOTemplate = model.U_MOTemplate;

            if (model.U_MOClassCode != null)
                udoChild.U_MOClassCode = model.U_MOClassCode;

            if (model.U_MOCategoryCode != null)
                udoChild.U_MOCategoryCode = model.U_MOCategoryCode;

            if (model.U_MOType != null)
                udoChild.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value);

            if (model.U_MOStatus != null)
                udoChild.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value);

            if (model.U_MOPriority != null)
                udoChild.U_MOPriority = model.U_MOPriority;

            if (model.U_MODuration != null)
                udoChild.U_MODuration = model.U_MODuration.Value;

            if (model.U_HoursPerDay != null)
                udoChild.U_HoursPerDay = model.U_HoursPerDay.Value;

            if (model.U_TimeBased != null)
                udoChild.U_TimeBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TimeBased.Value);

            if (model.U_StartingDate != null)
                udoChild.U_StartingDate = model.U_StartingDate.Value;

            if (model.U_StartingTime != null)
                udoChild.U_StartingTime = model.U_StartingTime.Value;

            if (model.U_RequiredDate != null)
                udoChild.U_RequiredDate = model.U_RequiredDate.Value;

            if (model.U_RequiredTime != null)
                udoChild.U_RequiredTime = model.U_RequiredTime.Value;

            if (model.U_CurrentTriggerDate != null)
                udoChild.U_CurrentTriggerDate = model.U_CurrentTriggerDate.Value;

            if (model.U_CurrentTriggerTime != null)
                udoChild.U_CurrentTriggerTime = model.U_CurrentTriggerTime.Value;

            if (model.U_LastTriggerDate != null)
                udoChild.U_LastTriggerDate = model.U_LastTriggerDate.Value;

            if (model.U_LastTriggerTime != null)
                udoChild.U_LastTriggerTime = model.U_LastTriggerTime.Value;

            if (model.U_LastServiceEndDate != null)
                udoChild.U_LastServiceEndDate = model.U_LastServiceEndDate.Value;

            if (model.U_LastServiceEndTime != null)
                udoChild.U_LastServiceEndTime = model.U_LastServiceEndTime.Value;

            if (model.U_PerformEvery != null)
                udoChild.U_PerformEvery = model.U_PerformEvery.Value;

            if (model.U_PerformEveryType != null)
                udoChild.U_PerformEveryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PerformEveryType)(model.U_PerformEveryType.Value);

            if (model.U_FreqWarning != null)
                udoChild.U_FreqWarning = model.U_FreqWarning.Value;

            if (model.U_FreqWarningType != null)
                udoChild.U_FreqWarningType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.FrequencyWarningType)(model.U_FreqWarningType.Value);

            if (model.U_MeterBased != null)
                udoChild.U_MeterBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MeterBased.Value);

            if (model.U_Extluding != null)
                udoChild.U_Extluding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Extluding.Value);

            if (model.U_TriggeredBy != null)
                udoChild.U_TriggeredBy = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMTriggeredBy)(model.U_TriggeredBy.Value);

            if (model.U_StartingValue != null)
                udoChild.U_StartingValue = (double)model.U_StartingValue.Value;

            if (model.U_RequiredMeterValue != null)
                udoChild.U_RequiredMeterValue = (double)model.U_RequiredMeterValue.Value;

            if (model.U_CurrentTriggerValue != null)
                udoChild.U_CurrentTriggerValue = (double)model.U_CurrentTriggerValue.Value;

            if (model.U_LastTriggerValue != null)
                udoChild.U_LastTriggerValue = (double)model.U_LastTriggerValue.Value;

            if (model.U_MeterReading != null)
                udoChild.U_MeterReading = model.U_MeterReading.Value;

            if (model.U_LastServiceEndValue != null)
                udoChild.U_LastServiceEndValue = (double)model.U_LastServiceEndValue.Value;

            if (model.U_LastServiceEndMeterReading != null)
                udoChild.U_LastServiceEndMeterReading = model.U_LastServiceEndMeterReading.Value;

            if (model.U_MeterInterval != null)
                udoChild.U_MeterInterval = (double)model.U_MeterInterval.Value;

            if (model.U_MeterWarning != null)
                udoChild.U_MeterWarning = (double)model.U_MeterWarning.Value;

            if (model.U_AssignedTo != null)
                udoChild.U_AssignedTo = model.U_AssignedTo;

            if (model.U_LastMODocEntry != null)
                udoChild.U_LastMODocEntry = model.U_LastMODocEntry.Value;

            if (model.U_DeactivatedDate != null)
                udoChild.U_DeactivatedDate = model.U_DeactivatedDate.Value;

            if (model.U_OutOfService != null)
                udoChild.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_OutOfService.Value);

            // Uses the same UDF call and argument as Update, so UDF handling is the same for new
            // and existing lines.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Protected override of the base's FillNewExtended. It is the only writer in this class
        /// that sets U_LineNum, and everything else in it matches FillNew.
        /// </summary>
        protected override IServicedMI FillNewExtended(IServicedMI udoChild, ServicedMI model)
        {
            var udoParent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)?.Parent;

            // U_LineNum is written first and without a null guard, through the bean's string
            // indexer rather than a typed setter. Whatever the model holds, default value
            // included, replaces the bean's value. The key string must match the bean's field name
            // exactly.
            udoChild["U_LineNum"] = model.U_LineNum;
            // From here on, the body matches FillNew assignment for assignment, including the
            // double casts and enum casts.
            if (model.U_LineCode != null)
                udoChild.U_LineCode = model.U_LineCode;

            if (model.U_PMType != null)
                udoChild.U_PMType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMScheduleType)(model.U_PMType.Value);

            if (model.U_MICode != null)
                udoChild.U_MICode = model.U_MICode;

            if (model.U_Description != null)
                udoChild.U_Description = model.U_Description;

            if (model.U_MIClassCode != null)
                udoChild.U_MIClassCode = model.U_MIClassCode;

            if (model.U_MICategoryCode != null)
                udoChild.U_MICategoryCode = model.U_MICategoryCode;

            if (model.U_EMType != null)
                udoChild.U_EMType = model.U_EMType;

            if (model.U_MeterUnit != null)
                udoChild.U_MeterUnit = model.U_MeterUnit;

            if (model.U_MOTemplate != null)
                udoChild.U_MOTemplate = model.U_MOTemplate;

            if (model.U_MOClassCode != null)
                udoChild.U_MOClassCode = model.U_MOClassCode;

            if (model.U_MOCategoryCode != null)
                udoChild.U_MOCategoryCode = model.U_MOCategoryCode;

            if (model.U_MOType != null)
                udoChild.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(model.U_MOType.Value);

            if (model.U_MOStatus != null)
                udoChild.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value);

            if (model.U_MOPriority != null)
                udoChild.U_MOPriority = model.U_MOPriority;

            if (model.U_MODuration != null)
                udoChild.U_MODuration = model.U_MODuration.Value;

            if (model.U_HoursPerDay != null)
                udoChild.U_HoursPerDay = model.U_HoursPerDay.Value;

            if (model.U_TimeBased != null)
                udoChild.U_TimeBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TimeBased.Value);

            if (model.U_StartingDate != null)
                udoChild.U_StartingDate = model.U_StartingDate.Value;

            if (model.U_StartingTime != null)
                udoChild.U_StartingTime = model.U_StartingTime.Value;

            if (model.U_RequiredDate != null)
                udoChild.U_RequiredDate = model.U_RequiredDate.Value;

            if (model.U_RequiredTime != null)
                udoChild.U_RequiredTime = model.U_RequiredTime.Value;

            if (model.U_CurrentTriggerDate != null)
                udoChild.U_CurrentTriggerDate = model.U_CurrentTriggerDate.Value;

            if (model.U_CurrentTriggerTime != null)
                udoChild.U_CurrentTriggerTime = model.U_CurrentTriggerTime.Value;

            if (model.U_LastTriggerDate != null)
                udoChild.U_LastTriggerDate = model.U_LastTriggerDate.Value;

            if (model.U_LastTriggerTime != null)
                udoChild.U_LastTriggerTime = model.U_LastTriggerTime.Value;

            if (model.U_LastServiceEndDate != null)
                udoChild.U_LastServiceEndDate = model.U_LastServiceEndDate.Value;

            if (model.U_LastServiceEndTime != null)
                udoChild.U_LastServiceEndTime = model.U_LastServiceEndTime.Value;

            if (model.U_PerformEvery != null)
                udoChild.U_PerformEvery = model.U_PerformEvery.Value;

            if (model.U_PerformEveryType != null)
                udoChild.U_PerformEveryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PerformEveryType)(model.U_PerformEveryType.Value);

            if (model.U_FreqWarning != null)
                udoChild.U_FreqWarning = model.U_FreqWarning.Value;

            if (model.U_FreqWarningType != null)
                udoChild.U_FreqWarningType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.FrequencyWarningType)(model.U_FreqWarningType.Value);

            if (model.U_MeterBased != null)
                udoChild.U_MeterBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MeterBased.Value);

            if (model.U_Extluding != null)
                udoChild.U_Extluding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Extluding.Value);

            if (model.U_TriggeredBy != null)
                udoChild.U_TriggeredBy = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMTriggeredBy)(model.U_TriggeredBy.Value);

            if (model.U_StartingValue != null)
                udoChild.U_StartingValue = (double)model.U_StartingValue.Value;

            if (model.U_RequiredMeterValue != null)
                udoChild.U_RequiredMeterValue = (double)model.U_RequiredMeterValue.Value;

            if (model.U_CurrentTriggerValue != null)
                udoChild.U_CurrentTriggerValue = (double)model.U_CurrentTriggerValue.Value;

            if (model.U_LastTriggerValue != null)
                udoChild.U_LastTriggerValue = (double)model.U_LastTriggerValue.Value;

            if (model.U_MeterReading != null)
                udoChild.U_MeterReading = model.U_MeterReading.Value;

            if (model.U_LastServiceEndValue != null)
                udoChild.U_LastServiceEndValue = (double)model.U_LastServiceEndValue.Value;

            if (model.U_LastServiceEndMeterReading != null)
                udoChild.U_LastServiceEndMeterReading = model.U_LastServiceEndMeterReading.Value;

            if (model.U_MeterInterval != null)
                udoChild.U_MeterInterval = (double)model.U_MeterInterval.Value;

            if (model.U_MeterWarning != null)
                udoChild.U_MeterWarning = (double)model.U_MeterWarning.Value;

            if (model.U_AssignedTo != null)
                udoChild.U_AssignedTo = model.U_AssignedTo;

            if (model.U_LastMODocEntry != null)
                udoChild.U_LastMODocEntry = model.U_LastMODocEntry.Value;

            if (model.U_DeactivatedDate != null)
                udoChild.U_DeactivatedDate = model.U_DeactivatedDate.Value;

            if (model.U_OutOfService != null)
                udoChild.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_OutOfService.Value);

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
