/*
 * Copies a Schedule model onto a ProcessForce schedule UDO: first the header fields, then ten
 * child collections in a fixed order from ServicedMIs to Tools. A scalar is written only when the
 * model supplies it (a non-null reference, or a nullable that has a value), so anything the model
 * leaves empty keeps whatever the UDO already held. For each child collection, a null model list
 * is first replaced with an empty list. Existing UDO rows are deleted unless WithDefauls is true,
 * and each model row is then written into the collection's last row, with a new row added when
 * that last row is already filled. UDFsToUdo runs after the header and after each child row, and
 * the UDO passed in is returned.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    using System.Linq;

    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

    public partial class ScheduleSerializer : ProcessForceUdoBeanSerializer<Models.Schedule, ISchedule>
    {
        /// <summary>
        /// Fills the given udo in place and returns that same instance. The model is changed too:
        /// any of its ten child lists that is null is set to an empty list. model.WithDefauls must
        /// hold a value, because each child block reads .Value on it, and reading .Value on an
        /// empty nullable throws InvalidOperationException. The first such read comes after the
        /// header, UDFsToUdo and the ServicedMIs null check have run, so when it throws, the udo
        /// already carries the header values.
        /// </summary>
        public override ISchedule FillNew(ISchedule udo, Models.Schedule model)
        {
            // Reference fields are copied only when non-null, so a null in the model can never
            // clear a udo field. For example, with Code null and Name "X", udo.Code keeps its
            // current value and udo.Name becomes "X".
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            // Nullable value fields are tested with HasValue and read with .Value only inside the
            // branch, so .Value never meets an empty nullable here. An explicit cast to an enum
            // does not check that the number matches a named member, so a value outside
            // PMScheduleType's members is stored unchanged.
            if (model.U_PMType.HasValue)
            {
                udo.U_PMType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMScheduleType)(model.U_PMType.Value);
            }

            // The class code and supervisor are plain string copies under the non-null rule. No
            // lookup or validation of these codes happens in this method.
            if (model.U_PMClassCode != null)
            {
                udo.U_PMClassCode = model.U_PMClassCode;
            }

            if (model.U_Supervisor != null)
            {
                udo.U_Supervisor = model.U_Supervisor;
            }

            // The date is assigned only when present. This method therefore cannot remove a
            // deactivation date the udo already carries; an absent model date means "leave as is",
            // not "clear".
            if (model.U_DeactivatedDate.HasValue)
            {
                udo.U_DeactivatedDate = model.U_DeactivatedDate.Value;
            }

            // The four YesNoType flags from here to U_Extluding each follow the present-only rule
            // separately. A model that sets U_TimeBased but leaves U_MeterBased null changes only
            // the first flag and keeps the udo's current value for the second.
            if (model.U_OutOfService.HasValue)
            {
                udo.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_OutOfService.Value);
            }

            if (model.U_TimeBased.HasValue)
            {
                udo.U_TimeBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TimeBased.Value);
            }

            if (model.U_MeterBased.HasValue)
            {
                udo.U_MeterBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MeterBased.Value);
            }

            // U_Extluding is used exactly as the model and udo name it, on the header here and
            // again on each serviced row later.
            if (model.U_Extluding.HasValue)
            {
                udo.U_Extluding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Extluding.Value);
            }

            // The recurrence is split into a count (U_PerformEvery) and a unit
            // (U_PerformEveryType), and the two are copied independently. Example: count 3 with a
            // null unit gives the udo a count of 3 paired with whatever unit it already had.
            if (model.U_PerformEvery.HasValue)
            {
                udo.U_PerformEvery = model.U_PerformEvery.Value;
            }

            if (model.U_PerformEveryType.HasValue)
            {
                udo.U_PerformEveryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PerformEveryType)(model.U_PerformEveryType.Value);
            }

            // The warning lead is also a count plus a unit (U_FreqWarningType). Like the
            // recurrence pair, each half is copied on its own, so supplying only one half combines
            // it with the udo's existing other half.
            if (model.U_FreqWarning.HasValue)
            {
                udo.U_FreqWarning = model.U_FreqWarning.Value;
            }

            if (model.U_FreqWarningType.HasValue)
            {
                udo.U_FreqWarningType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.FrequencyWarningType)(model.U_FreqWarningType.Value);
            }

            // The three header meter quantities (starting value, interval, warning) are converted
            // with an explicit double cast before assignment. The cast runs only inside the
            // HasValue branch, so it never sees an empty nullable.
            if (model.U_StartingValue.HasValue)
            {
                udo.U_StartingValue = (double)model.U_StartingValue.Value;
            }

            if (model.U_MeterInterval.HasValue)
            {
                udo.U_MeterInterval = (double)model.U_MeterInterval.Value;
            }

            if (model.U_MeterWarning.HasValue)
            {
                udo.U_MeterWarning = (double)model.U_MeterWarning.Value;
            }

            // The meter unit and the string fields below are copied as given under the non-null
            // rule. This method does not check that a unit, class, category or template code
            // matches anything else on the schedule or its rows.
            if (model.U_MeterUnit != null)
            {
                udo.U_MeterUnit = model.U_MeterUnit;
            }

            if (model.U_PMScope != null)
            {
                udo.U_PMScope = model.U_PMScope;
            }

            // The MI class, category, code, name and meter type are five independent string
            // copies. Supplying only U_MICode leaves the udo's existing class, category and name
            // untouched, so these header fields can disagree after the call.
            if (model.U_MIClassCode != null)
            {
                udo.U_MIClassCode = model.U_MIClassCode;
            }

            if (model.U_MICategoryCode != null)
            {
                udo.U_MICategoryCode = model.U_MICategoryCode;
            }

            if (model.U_MICode != null)
            {
                udo.U_MICode = model.U_MICode;
            }

            if (model.U_MIName != null)
            {
                udo.U_MIName = model.U_MIName;
            }

            if (model.U_MeterType != null)
            {
                udo.U_MeterType = model.U_MeterType;
            }

            // The maintenance-order template, class and category codes are copied one by one, with
            // no dependency between them.
            if (model.U_MOTemplate != null)
            {
                udo.U_MOTemplate = model.U_MOTemplate;
            }

            if (model.U_MOClassCode != null)
            {
                udo.U_MOClassCode = model.U_MOClassCode;
            }

            if (model.U_MOCategoryCode != null)
            {
                udo.U_MOCategoryCode = model.U_MOCategoryCode;
            }

            // The material list code, name and class are likewise copied independently; a model
            // with only a code keeps the udo's existing name and class.
            if (model.U_MaterialListCode != null)
            {
                udo.U_MaterialListCode = model.U_MaterialListCode;
            }

            if (model.U_MaterialListName != null)
            {
                udo.U_MaterialListName = model.U_MaterialListName;
            }

            if (model.U_MaterialListClass != null)
            {
                udo.U_MaterialListClass = model.U_MaterialListClass;
            }

            // Two more YesNoType flags, each cast from the model value only when present, with the
            // same unchecked enum conversion as the earlier flags.
            if (model.U_ManualTrigger.HasValue)
            {
                udo.U_ManualTrigger = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ManualTrigger.Value);
            }

            if (model.U_SkipRules.HasValue)
            {
                udo.U_SkipRules = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SkipRules.Value);
            }

            // U_Remarks is the last header field. Every header assignment above is finished before
            // any child collection is touched.
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            // Runs once for the header, after all built-in header fields are set and before the
            // first child collection, with the udo, the whole model and true. Each child row later
            // gets the same call shape: the child collection, the model item and true.
            this.UDFsToUdo(udo, model, true);

            // The null list is replaced on the model object itself, so the caller's model leaves
            // this method with an empty ServicedMIs list instead of null. The ForEach below then
            // runs zero times. The deletion step still runs, so with WithDefauls false an absent
            // list leaves the udo without the rows that deletion removes.
            if (model.ServicedMIs == null)
            {
                model.ServicedMIs = new System.Collections.Generic.List<ServicedMI>();
            }

            // The collection is read once into a local that is used for row navigation (Count,
            // SetCurrentLine, Add, DelRowAtPos). Field writes inside the loop go through
            // udo.ServicedMIs instead.
            var udoServicedMIs = udo.ServicedMIs;
            // The as-cast gives null if the collection does not implement IAdvancedUDOChildBean,
            // and reading IMasterBean on null would then throw NullReferenceException, so that
            // interface is a precondition. Childs is read from the master bean, not from this
            // collection.
            var udoServicedMIsChilds = (udoServicedMIs as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Unless WithDefauls is true, the CurrentPosition of every item in Childs is
            // collected, sorted highest first, and passed to DelRowAtPos one by one.
            // OrderByDescending reads its whole source before yielding the first position, so the
            // deletions do not run while Childs is still being enumerated. If removing a row
            // shifts later rows down, going from the top keeps each remaining position valid: for
            // positions 0, 1, 2 the calls are 2, 1, 0. With WithDefauls true, no rows are deleted
            // and model rows go after the existing ones.
            if (!model.WithDefauls.Value) foreach (var cp in udoServicedMIsChilds.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) udoServicedMIs.DelRowAtPos(cp);
            // Model rows are written in list order. Each iteration first picks the row that will
            // receive values, then copies the fields onto that current line.
            model.ServicedMIs.ForEach(servicedMIs =>
                                              {
                                                  // Selects the last row. Writing always targets the
                                                  // end of the collection, so a model item never lands
                                                  // on an earlier row that already holds data.
                                                  udoServicedMIs.SetCurrentLine(udoServicedMIs.Count - 1);

                                                  // If IsRowFilled reports that the last row holds
                                                  // data, a new row is added and selected; otherwise
                                                  // the blank last row is reused. Example: when one
                                                  // blank row is left, the first model item fills it,
                                                  // the second finds it filled and gets a new row, and
                                                  // two model items give two rows.
                                                  if ((udoServicedMIs as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                                  {
                                                      // Add is followed by a second SetCurrentLine, so the
                                                      // field writes below go to the new last row and not
                                                      // to the filled row that was just checked.
                                                      udoServicedMIs.Add();
                                                      udoServicedMIs.SetCurrentLine(udoServicedMIs.Count - 1);
                                                  }

                                                  // Child fields use the header's present-only rule. A
                                                  // property the model leaves null keeps whatever the
                                                  // selected row already held: the initial content of
                                                  // a newly added row, or the content of a reused
                                                  // blank row.
                                                  if (servicedMIs.U_LineCode != null)
                                                  {
                                                      udo.ServicedMIs.U_LineCode = servicedMIs.U_LineCode;
                                                  }

                                                  // A serviced row carries its own U_PMType, cast to
                                                  // PMScheduleType independently of the header's
                                                  // value. Nothing here makes the row's type agree
                                                  // with the header's.
                                                  if (servicedMIs.U_PMType.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_PMType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMScheduleType)(servicedMIs.U_PMType.Value);
                                                  }

                                                  // The MI code, description, class, category and
                                                  // equipment type are separate string copies.
                                                  // Supplying only the code does not fill the row's
                                                  // description or class from anywhere.
                                                  if (servicedMIs.U_MICode != null)
                                                  {
                                                      udo.ServicedMIs.U_MICode = servicedMIs.U_MICode;
                                                  }

                                                  if (servicedMIs.U_Description != null)
                                                  {
                                                      udo.ServicedMIs.U_Description = servicedMIs.U_Description;
                                                  }

                                                  if (servicedMIs.U_MIClassCode != null)
                                                  {
                                                      udo.ServicedMIs.U_MIClassCode = servicedMIs.U_MIClassCode;
                                                  }

                                                  if (servicedMIs.U_MICategoryCode != null)
                                                  {
                                                      udo.ServicedMIs.U_MICategoryCode = servicedMIs.U_MICategoryCode;
                                                  }

                                                  if (servicedMIs.U_EMType != null)
                                                  {
                                                      udo.ServicedMIs.U_EMType = servicedMIs.U_EMType;
                                                  }

                                                  if (servicedMIs.U_MeterUnit != null)
                                                  {
                                                      udo.ServicedMIs.U_MeterUnit = servicedMIs.U_MeterUnit;
                                                  }

                                                  // The order template, class and category on the row
                                                  // are copied as given, independently of the header's
                                                  // U_MOTemplate, U_MOClassCode and U_MOCategoryCode.
                                                  if (servicedMIs.U_MOTemplate != null)
                                                  {
                                                      udo.ServicedMIs.U_MOTemplate = servicedMIs.U_MOTemplate;
                                                  }

                                                  if (servicedMIs.U_MOClassCode != null)
                                                  {
                                                      udo.ServicedMIs.U_MOClassCode = servicedMIs.U_MOClassCode;
                                                  }

                                                  if (servicedMIs.U_MOCategoryCode != null)
                                                  {
                                                      udo.ServicedMIs.U_MOCategoryCode = servicedMIs.U_MOCategoryCode;
                                                  }

                                                  // U_MOType and U_MOStatus are cast to
                                                  // MaintenanceOrderType and MaintenanceOrderStatus
                                                  // with unchecked enum conversion, so any numeric
                                                  // value in the model reaches the row.
                                                  if (servicedMIs.U_MOType.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(servicedMIs.U_MOType.Value);
                                                  }

                                                  if (servicedMIs.U_MOStatus.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(servicedMIs.U_MOStatus.Value);
                                                  }

                                                  if (servicedMIs.U_MOPriority != null)
                                                  {
                                                      udo.ServicedMIs.U_MOPriority = servicedMIs.U_MOPriority;
                                                  }

                                                  // Duration and hours per day are assigned from
                                                  // .Value without the double cast used for the meter
                                                  // values further down.
                                                  if (servicedMIs.U_MODuration.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_MODuration = servicedMIs.U_MODuration.Value;
                                                  }

                                                  if (servicedMIs.U_HoursPerDay.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_HoursPerDay = servicedMIs.U_HoursPerDay.Value;
                                                  }

                                                  if (servicedMIs.U_TimeBased.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_TimeBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(servicedMIs.U_TimeBased.Value);
                                                  }

                                                  // Five date/time pairs follow: starting, required,
                                                  // current trigger, last trigger and last service
                                                  // end. Each half of a pair is copied on its own, so
                                                  // a model that sets U_StartingDate but not
                                                  // U_StartingTime leaves the row's starting time as
                                                  // it was.
                                                  if (servicedMIs.U_StartingDate.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_StartingDate = servicedMIs.U_StartingDate.Value;
                                                  }

                                                  if (servicedMIs.U_StartingTime.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_StartingTime = servicedMIs.U_StartingTime.Value;
                                                  }

                                                  if (servicedMIs.U_RequiredDate.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_RequiredDate = servicedMIs.U_RequiredDate.Value;
                                                  }

                                                  if (servicedMIs.U_RequiredTime.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_RequiredTime = servicedMIs.U_RequiredTime.Value;
                                                  }

                                                  // The trigger and last-service dates are copied as
                                                  // supplied. This method does not derive any of them
                                                  // from the recurrence fields or from each other.
                                                  if (servicedMIs.U_CurrentTriggerDate.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_CurrentTriggerDate = servicedMIs.U_CurrentTriggerDate.Value;
                                                  }

                                                  if (servicedMIs.U_CurrentTriggerTime.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_CurrentTriggerTime = servicedMIs.U_CurrentTriggerTime.Value;
                                                  }

                                                  if (servicedMIs.U_LastTriggerDate.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_LastTriggerDate = servicedMIs.U_LastTriggerDate.Value;
                                                  }

                                                  if (servicedMIs.U_LastTriggerTime.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_LastTriggerTime = servicedMIs.U_LastTriggerTime.Value;
                                                  }

                                                  if (servicedMIs.U_LastServiceEndDate.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_LastServiceEndDate = servicedMIs.U_LastServiceEndDate.Value;
                                                  }

                                                  if (servicedMIs.U_LastServiceEndTime.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_LastServiceEndTime = servicedMIs.U_LastServiceEndTime.Value;
                                                  }

                                                  // The row's recurrence count and unit are copied
                                                  // independently of each other and of the header
                                                  // pair. A row whose model sets only U_PerformEvery
                                                  // keeps the row's existing unit, not the header's.
                                                  if (servicedMIs.U_PerformEvery.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_PerformEvery = servicedMIs.U_PerformEvery.Value;
                                                  }

                                                  if (servicedMIs.U_PerformEveryType.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_PerformEveryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PerformEveryType)(servicedMIs.U_PerformEveryType.Value);
                                                  }

                                                  // The row's warning count and unit follow the same
                                                  // independent rule as the header's pair.
                                                  if (servicedMIs.U_FreqWarning.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_FreqWarning = servicedMIs.U_FreqWarning.Value;
                                                  }

                                                  if (servicedMIs.U_FreqWarningType.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_FreqWarningType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.FrequencyWarningType)(servicedMIs.U_FreqWarningType.Value);
                                                  }

                                                  // U_MeterBased and U_Extluding on the row are
                                                  // YesNoType flags set only when present. A row can
                                                  // therefore differ from the header's flags of the
                                                  // same names.
                                                  if (servicedMIs.U_MeterBased.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_MeterBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(servicedMIs.U_MeterBased.Value);
                                                  }

                                                  if (servicedMIs.U_Extluding.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_Extluding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(servicedMIs.U_Extluding.Value);
                                                  }

                                                  // U_TriggeredBy is cast to PMTriggeredBy only when
                                                  // present; with the enum cast unchecked, an
                                                  // undefined number is stored as it is.
                                                  if (servicedMIs.U_TriggeredBy.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_TriggeredBy = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMTriggeredBy)(servicedMIs.U_TriggeredBy.Value);
                                                  }

                                                  // U_StartingValue, U_RequiredMeterValue,
                                                  // U_CurrentTriggerValue and U_LastTriggerValue are
                                                  // each converted to double before assignment. The
                                                  // required value is copied from the model, not
                                                  // computed from the starting value and interval
                                                  // here.
                                                  if (servicedMIs.U_StartingValue.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_StartingValue = (double)servicedMIs.U_StartingValue.Value;
                                                  }

                                                  if (servicedMIs.U_RequiredMeterValue.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_RequiredMeterValue = (double)servicedMIs.U_RequiredMeterValue.Value;
                                                  }

                                                  if (servicedMIs.U_CurrentTriggerValue.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_CurrentTriggerValue = (double)servicedMIs.U_CurrentTriggerValue.Value;
                                                  }

                                                  if (servicedMIs.U_LastTriggerValue.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_LastTriggerValue = (double)servicedMIs.U_LastTriggerValue.Value;
                                                  }

                                                  // U_MeterReading is assigned from .Value without the
                                                  // double cast applied to the neighbouring meter
                                                  // values, so the model property's value is used as
                                                  // its own type.
                                                  if (servicedMIs.U_MeterReading.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_MeterReading = servicedMIs.U_MeterReading.Value;
                                                  }

                                                  // U_LastServiceEndValue is converted to double.
                                                  // U_LastServiceEndMeterReading, just below, is
                                                  // assigned without that cast, in the same way as
                                                  // U_MeterReading.
                                                  if (servicedMIs.U_LastServiceEndValue.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_LastServiceEndValue = (double)servicedMIs.U_LastServiceEndValue.Value;
                                                  }

                                                  if (servicedMIs.U_LastServiceEndMeterReading.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_LastServiceEndMeterReading = servicedMIs.U_LastServiceEndMeterReading.Value;
                                                  }

                                                  // The row's meter interval and warning are converted
                                                  // to double and copied independently of the header's
                                                  // U_MeterInterval and U_MeterWarning.
                                                  if (servicedMIs.U_MeterInterval.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_MeterInterval = (double)servicedMIs.U_MeterInterval.Value;
                                                  }

                                                  if (servicedMIs.U_MeterWarning.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_MeterWarning = (double)servicedMIs.U_MeterWarning.Value;
                                                  }

                                                  // U_AssignedTo is a string copy. U_LastMODocEntry
                                                  // below is assigned from .Value as is, and this
                                                  // method does not check that it refers to an
                                                  // existing document.
                                                  if (servicedMIs.U_AssignedTo != null)
                                                  {
                                                      udo.ServicedMIs.U_AssignedTo = servicedMIs.U_AssignedTo;
                                                  }

                                                  if (servicedMIs.U_LastMODocEntry.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_LastMODocEntry = servicedMIs.U_LastMODocEntry.Value;
                                                  }

                                                  // The row's deactivation date and out-of-service
                                                  // flag can only be set here, never cleared, the same
                                                  // as on the header.
                                                  if (servicedMIs.U_DeactivatedDate.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_DeactivatedDate = servicedMIs.U_DeactivatedDate.Value;
                                                  }

                                                  if (servicedMIs.U_OutOfService.HasValue)
                                                  {
                                                      udo.ServicedMIs.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(servicedMIs.U_OutOfService.Value);
                                                  }

                                                  // Runs once per serviced row, after that row's
                                                  // fields and while it is still the current line. The
                                                  // next iteration's SetCurrentLine moves away from it
                                                  // only after this call returns.
                                                  this.UDFsToUdo(udo.ServicedMIs, servicedMIs, true);
                                              });
            // The Tasks block starts only after every ServicedMIs item has been written. An
            // exception in this or a later block therefore leaves the header and earlier
            // collections filled on the udo. As with ServicedMIs, a null list is replaced on the
            // model.
            if (model.Tasks == null)
            {
                model.Tasks = new System.Collections.Generic.List<Models.Task>();
            }

            // A local handle for navigation; field writes go through udo.Tasks, matching the
            // ServicedMIs block.
            var udoTasks = udo.Tasks;
            // The Tasks collection must also implement IAdvancedUDOChildBean, and Childs again
            // comes from its master bean.
            var udoTasksChilds = (udoTasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // The WithDefauls check is repeated in each block, so one flag decides for all ten
            // collections whether their existing rows are kept or deleted. Positions are again
            // deleted highest first from a fully buffered, sorted list.
            if (!model.WithDefauls.Value) foreach (var cp in udoTasksChilds.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) udoTasks.DelRowAtPos(cp);
            // Each task item is placed by the same last-row rule: the trailing row is reused if
            // IsRowFilled says it is empty, otherwise a row is added.
            model.Tasks.ForEach(tasks =>
                                              {
                                                  udoTasks.SetCurrentLine(udoTasks.Count - 1);

                                                  if ((udoTasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                                  {
                                                      udoTasks.Add();
                                                      udoTasks.SetCurrentLine(udoTasks.Count - 1);
                                                  }

                                                  // Task code, name and trade are copied only when
                                                  // non-null. The name is not looked up from the code
                                                  // here.
                                                  if (tasks.U_TaskCode != null)
                                                  {
                                                      udo.Tasks.U_TaskCode = tasks.U_TaskCode;
                                                  }

                                                  if (tasks.U_TaskName != null)
                                                  {
                                                      udo.Tasks.U_TaskName = tasks.U_TaskName;
                                                  }

                                                  if (tasks.U_Trade != null)
                                                  {
                                                      udo.Tasks.U_Trade = tasks.U_Trade;
                                                  }

                                                  // Estimated duration and people required are
                                                  // assigned from .Value unchanged, with no double
                                                  // cast and no range check, so zero or negative
                                                  // numbers pass through as given.
                                                  if (tasks.U_EstimatedDuration.HasValue)
                                                  {
                                                      udo.Tasks.U_EstimatedDuration = tasks.U_EstimatedDuration.Value;
                                                  }

                                                  if (tasks.U_PeopleRequired.HasValue)
                                                  {
                                                      udo.Tasks.U_PeopleRequired = tasks.U_PeopleRequired.Value;
                                                  }

                                                  // Per-row call for Tasks, made while the row just
                                                  // filled is the current line.
                                                  this.UDFsToUdo(udo.Tasks, tasks, true);
                                              });
            // Checklists are processed after all Tasks rows exist on the udo. A null model list
            // becomes an empty one, so this block's ForEach runs zero times.
            if (model.Checklists == null)
            {
                model.Checklists = new System.Collections.Generic.List<Models.Checklist>();
            }

            var udoChecklists = udo.Checklists;
            // Childs for the checklist collection comes from the master bean, the same as in every
            // other block.
            var udoChecklistsChilds = (udoChecklists as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Removes checklist rows by the master's child positions when WithDefauls is false,
            // deleting from the highest position down.
            if (!model.WithDefauls.Value) foreach (var cp in udoChecklistsChilds.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) udoChecklists.DelRowAtPos(cp);
            // Checklist items are written in model order, each onto the trailing row or a newly
            // added one.
            model.Checklists.ForEach(checklists =>
                                              {
                                                  udoChecklists.SetCurrentLine(udoChecklists.Count - 1);

                                                  if ((udoChecklists as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                                  {
                                                      udoChecklists.Add();
                                                      udoChecklists.SetCurrentLine(udoChecklists.Count - 1);
                                                  }

                                                  // U_TaskLineNum and U_Sequence are integers copied
                                                  // as given. This method does not check them against
                                                  // the Tasks rows or renumber them.
                                                  if (checklists.U_TaskLineNum.HasValue)
                                                  {
                                                      udo.Checklists.U_TaskLineNum = checklists.U_TaskLineNum.Value;
                                                  }

                                                  if (checklists.U_Sequence.HasValue)
                                                  {
                                                      udo.Checklists.U_Sequence = checklists.U_Sequence.Value;
                                                  }

                                                  // The check code and scope are independent string
                                                  // copies; a null scope keeps whatever the selected
                                                  // row held.
                                                  if (checklists.U_CheckCode != null)
                                                  {
                                                      udo.Checklists.U_CheckCode = checklists.U_CheckCode;
                                                  }

                                                  if (checklists.U_CheckScope != null)
                                                  {
                                                      udo.Checklists.U_CheckScope = checklists.U_CheckScope;
                                                  }

                                                  // U_Type is cast to CheckpointType, and
                                                  // U_RequiredEntry and U_Done to YesNoType, each only
                                                  // when present and without checking for a defined
                                                  // member.
                                                  if (checklists.U_Type.HasValue)
                                                  {
                                                      udo.Checklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(checklists.U_Type.Value);
                                                  }

                                                  if (checklists.U_RequiredEntry.HasValue)
                                                  {
                                                      udo.Checklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value);
                                                  }

                                                  if (checklists.U_Done.HasValue)
                                                  {
                                                      udo.Checklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_Done.Value);
                                                  }

                                                  // The meter type, findings and MI code are plain
                                                  // string copies under the non-null rule.
                                                  if (checklists.U_MeterType != null)
                                                  {
                                                      udo.Checklists.U_MeterType = checklists.U_MeterType;
                                                  }

                                                  if (checklists.U_Findings != null)
                                                  {
                                                      udo.Checklists.U_Findings = checklists.U_Findings;
                                                  }

                                                  if (checklists.U_MICode != null)
                                                  {
                                                      udo.Checklists.U_MICode = checklists.U_MICode;
                                                  }

                                                  // U_FollowUp is a YesNoType flag and
                                                  // U_SourceFollowUp is cast to FollowUpSource. The
                                                  // two are set independently, so a source can be
                                                  // written while the flag stays unchanged.
                                                  if (checklists.U_FollowUp.HasValue)
                                                  {
                                                      udo.Checklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_FollowUp.Value);
                                                  }

                                                  if (checklists.U_SourceFollowUp.HasValue)
                                                  {
                                                      udo.Checklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(checklists.U_SourceFollowUp.Value);
                                                  }

                                                  // The follow-up memo and remarks are copied as
                                                  // supplied, with no length or content handling here.
                                                  if (checklists.U_MemoFollowUp != null)
                                                  {
                                                      udo.Checklists.U_MemoFollowUp = checklists.U_MemoFollowUp;
                                                  }

                                                  if (checklists.U_Remarks != null)
                                                  {
                                                      udo.Checklists.U_Remarks = checklists.U_Remarks;
                                                  }

                                                  // Per-row call for Checklists, made after every
                                                  // checklist field has been written.
                                                  this.UDFsToUdo(udo.Checklists, checklists, true);
                                              });
            // RouteTemplates come next, after the three schedule-level child collections. A null
            // list again becomes an empty list on the model.
            if (model.RouteTemplates == null)
            {
                model.RouteTemplates = new System.Collections.Generic.List<RouteTemplate>();
            }

            var udoRouteTemplates = udo.RouteTemplates;
            // Childs for RouteTemplates comes from the master bean, as in the earlier blocks.
            var udoRouteTemplatesChilds = (udoRouteTemplates as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Clears the existing route template rows by descending position when WithDefauls is
            // false; otherwise they stay and model rows follow them.
            if (!model.WithDefauls.Value) foreach (var cp in udoRouteTemplatesChilds.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) udoRouteTemplates.DelRowAtPos(cp);
            // Templates are placed by the last-row rule in model order, so the row order on the
            // udo follows the model list.
            model.RouteTemplates.ForEach(routeTemplates =>
                                              {
                                                  udoRouteTemplates.SetCurrentLine(udoRouteTemplates.Count - 1);

                                                  if ((udoRouteTemplates as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                                  {
                                                      udoRouteTemplates.Add();
                                                      udoRouteTemplates.SetCurrentLine(udoRouteTemplates.Count - 1);
                                                  }

                                                  // U_Sequence is copied as given; this method does
                                                  // not sort rows by it or fill it from the row
                                                  // position.
                                                  if (routeTemplates.U_Sequence.HasValue)
                                                  {
                                                      udo.RouteTemplates.U_Sequence = routeTemplates.U_Sequence.Value;
                                                  }

                                                  // The template code, job scope, MI code and
                                                  // description are independent non-null string
                                                  // copies.
                                                  if (routeTemplates.U_TemplateCode != null)
                                                  {
                                                      udo.RouteTemplates.U_TemplateCode = routeTemplates.U_TemplateCode;
                                                  }

                                                  if (routeTemplates.U_JobScope != null)
                                                  {
                                                      udo.RouteTemplates.U_JobScope = routeTemplates.U_JobScope;
                                                  }

                                                  if (routeTemplates.U_MICode != null)
                                                  {
                                                      udo.RouteTemplates.U_MICode = routeTemplates.U_MICode;
                                                  }

                                                  if (routeTemplates.U_Description != null)
                                                  {
                                                      udo.RouteTemplates.U_Description = routeTemplates.U_Description;
                                                  }

                                                  // The three YesNoType flags U_MIExclude, U_Dependent
                                                  // and U_HasAdvRelation are each written only when
                                                  // present. U_AdvRelationType below is a string
                                                  // copied whether or not U_HasAdvRelation is set.
                                                  if (routeTemplates.U_MIExclude.HasValue)
                                                  {
                                                      udo.RouteTemplates.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTemplates.U_MIExclude.Value);
                                                  }

                                                  if (routeTemplates.U_Dependent.HasValue)
                                                  {
                                                      udo.RouteTemplates.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTemplates.U_Dependent.Value);
                                                  }

                                                  if (routeTemplates.U_HasAdvRelation.HasValue)
                                                  {
                                                      udo.RouteTemplates.U_HasAdvRelation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTemplates.U_HasAdvRelation.Value);
                                                  }

                                                  if (routeTemplates.U_AdvRelationType != null)
                                                  {
                                                      udo.RouteTemplates.U_AdvRelationType = routeTemplates.U_AdvRelationType;
                                                  }

                                                  // Duration and hours per day are assigned from
                                                  // .Value without the double cast used for quantities
                                                  // elsewhere.
                                                  if (routeTemplates.U_Duration.HasValue)
                                                  {
                                                      udo.RouteTemplates.U_Duration = routeTemplates.U_Duration.Value;
                                                  }

                                                  if (routeTemplates.U_HoursPerDay.HasValue)
                                                  {
                                                      udo.RouteTemplates.U_HoursPerDay = routeTemplates.U_HoursPerDay.Value;
                                                  }

                                                  // The priority and parent MO are string copies under
                                                  // the non-null rule.
                                                  if (routeTemplates.U_MOPriority != null)
                                                  {
                                                      udo.RouteTemplates.U_MOPriority = routeTemplates.U_MOPriority;
                                                  }

                                                  if (routeTemplates.U_ParentMO != null)
                                                  {
                                                      udo.RouteTemplates.U_ParentMO = routeTemplates.U_ParentMO;
                                                  }

                                                  // Per-row call for RouteTemplates, made while the
                                                  // filled row is current.
                                                  this.UDFsToUdo(udo.RouteTemplates, routeTemplates, true);
                                              });
            // RouteTasks are handled after all route templates are on the udo, with the same
            // null-to-empty replacement on the model.
            if (model.RouteTasks == null)
            {
                model.RouteTasks = new System.Collections.Generic.List<RouteTask>();
            }

            var udoRouteTasks = udo.RouteTasks;
            var udoRouteTasksChilds = (udoRouteTasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deletion of existing RouteTasks rows is gated by the same WithDefauls value read in
            // every block.
            if (!model.WithDefauls.Value) foreach (var cp in udoRouteTasksChilds.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) udoRouteTasks.DelRowAtPos(cp);
            // Route task items are written in order, each into the trailing blank row or a new
            // one.
            model.RouteTasks.ForEach(routeTasks =>
                                              {
                                                  udoRouteTasks.SetCurrentLine(udoRouteTasks.Count - 1);

                                                  if ((udoRouteTasks as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                                  {
                                                      udoRouteTasks.Add();
                                                      udoRouteTasks.SetCurrentLine(udoRouteTasks.Count - 1);
                                                  }

                                                  // U_TemplateLineNo is copied as given; nothing here
                                                  // links or checks it against the RouteTemplates rows
                                                  // just written.
                                                  if (routeTasks.U_TemplateLineNo.HasValue)
                                                  {
                                                      udo.RouteTasks.U_TemplateLineNo = routeTasks.U_TemplateLineNo.Value;
                                                  }

                                                  // Task code, name and trade are separate string
                                                  // copies, the same as on the Tasks rows.
                                                  if (routeTasks.U_TaskCode != null)
                                                  {
                                                      udo.RouteTasks.U_TaskCode = routeTasks.U_TaskCode;
                                                  }

                                                  if (routeTasks.U_TaskName != null)
                                                  {
                                                      udo.RouteTasks.U_TaskName = routeTasks.U_TaskName;
                                                  }

                                                  if (routeTasks.U_Trade != null)
                                                  {
                                                      udo.RouteTasks.U_Trade = routeTasks.U_Trade;
                                                  }

                                                  // Estimated duration and people required are
                                                  // assigned from .Value unchanged, without
                                                  // conversion.
                                                  if (routeTasks.U_EstimatedDuration.HasValue)
                                                  {
                                                      udo.RouteTasks.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
                                                  }

                                                  if (routeTasks.U_PeopleRequired.HasValue)
                                                  {
                                                      udo.RouteTasks.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;
                                                  }

                                                  // Per-row call for RouteTasks.
                                                  this.UDFsToUdo(udo.RouteTasks, routeTasks, true);
                                              });
            // RouteChecklists follow RouteTasks; a null model list is replaced with an empty list
            // before the udo rows are touched.
            if (model.RouteChecklists == null)
            {
                model.RouteChecklists = new System.Collections.Generic.List<RouteChecklist>();
            }

            var udoRouteChecklists = udo.RouteChecklists;
            var udoRouteChecklistsChilds = (udoRouteChecklists as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, the existing rows are removed highest position first
            // before any route checklist item is written.
            if (!model.WithDefauls.Value) foreach (var cp in udoRouteChecklistsChilds.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) udoRouteChecklists.DelRowAtPos(cp);
            // Each route checklist item goes to the trailing row, with a row added when
            // IsRowFilled reports that the trailing row holds data.
            model.RouteChecklists.ForEach(routeChecklists =>
                                              {
                                                  udoRouteChecklists.SetCurrentLine(udoRouteChecklists.Count - 1);

                                                  if ((udoRouteChecklists as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                                  {
                                                      udoRouteChecklists.Add();
                                                      udoRouteChecklists.SetCurrentLine(udoRouteChecklists.Count - 1);
                                                  }

                                                  // U_RouteTaskLineNum is an integer copied as given;
                                                  // nothing here checks it against the RouteTasks
                                                  // rows.
                                                  if (routeChecklists.U_RouteTaskLineNum.HasValue)
                                                  {
                                                      udo.RouteChecklists.U_RouteTaskLineNum = routeChecklists.U_RouteTaskLineNum.Value;
                                                  }

                                                  if (routeChecklists.U_CheckCode != null)
                                                  {
                                                      udo.RouteChecklists.U_CheckCode = routeChecklists.U_CheckCode;
                                                  }

                                                  if (routeChecklists.U_CheckScope != null)
                                                  {
                                                      udo.RouteChecklists.U_CheckScope = routeChecklists.U_CheckScope;
                                                  }

                                                  // The CheckpointType and YesNoType casts here are
                                                  // unchecked enum conversions, matching the
                                                  // Checklists block.
                                                  if (routeChecklists.U_Type.HasValue)
                                                  {
                                                      udo.RouteChecklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(routeChecklists.U_Type.Value);
                                                  }

                                                  if (routeChecklists.U_RequiredEntry.HasValue)
                                                  {
                                                      udo.RouteChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_RequiredEntry.Value);
                                                  }

                                                  if (routeChecklists.U_Done.HasValue)
                                                  {
                                                      udo.RouteChecklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_Done.Value);
                                                  }

                                                  if (routeChecklists.U_MeterType != null)
                                                  {
                                                      udo.RouteChecklists.U_MeterType = routeChecklists.U_MeterType;
                                                  }

                                                  if (routeChecklists.U_Findings != null)
                                                  {
                                                      udo.RouteChecklists.U_Findings = routeChecklists.U_Findings;
                                                  }

                                                  if (routeChecklists.U_MICode != null)
                                                  {
                                                      udo.RouteChecklists.U_MICode = routeChecklists.U_MICode;
                                                  }

                                                  // The follow-up flag and its source are independent,
                                                  // as on Checklists; setting one does not set the
                                                  // other.
                                                  if (routeChecklists.U_FollowUp.HasValue)
                                                  {
                                                      udo.RouteChecklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_FollowUp.Value);
                                                  }

                                                  if (routeChecklists.U_SourceFollowUp.HasValue)
                                                  {
                                                      udo.RouteChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(routeChecklists.U_SourceFollowUp.Value);
                                                  }

                                                  if (routeChecklists.U_MemoFollowUp != null)
                                                  {
                                                      udo.RouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                                                  }

                                                  if (routeChecklists.U_Remarks != null)
                                                  {
                                                      udo.RouteChecklists.U_Remarks = routeChecklists.U_Remarks;
                                                  }

                                                  // Per-row call for RouteChecklists.
                                                  this.UDFsToUdo(udo.RouteChecklists, routeChecklists, true);
                                              });
            // RouteMaterials follow; the model's list is made non-null first, so the ForEach below
            // never runs on null.
            if (model.RouteMaterials == null)
            {
                model.RouteMaterials = new System.Collections.Generic.List<RouteMaterial>();
            }

            var udoRouteMaterials = udo.RouteMaterials;
            var udoRouteMaterialsChilds = (udoRouteMaterials as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Existing RouteMaterials rows are deleted by descending master-child position when
            // WithDefauls is false.
            if (!model.WithDefauls.Value) foreach (var cp in udoRouteMaterialsChilds.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) udoRouteMaterials.DelRowAtPos(cp);
            // Material items are placed by the last-row rule in model order.
            model.RouteMaterials.ForEach(routeMaterials =>
                                              {
                                                  udoRouteMaterials.SetCurrentLine(udoRouteMaterials.Count - 1);

                                                  if ((udoRouteMaterials as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                                  {
                                                      udoRouteMaterials.Add();
                                                      udoRouteMaterials.SetCurrentLine(udoRouteMaterials.Count - 1);
                                                  }

                                                  // U_TemplateLineNo is copied as given, the same as
                                                  // on RouteTasks.
                                                  if (routeMaterials.U_TemplateLineNo.HasValue)
                                                  {
                                                      udo.RouteMaterials.U_TemplateLineNo = routeMaterials.U_TemplateLineNo.Value;
                                                  }

                                                  // The list code, description and class, then the
                                                  // item code, revision and name, are all separate
                                                  // string copies; none is derived from another here.
                                                  if (routeMaterials.U_MaterialListCode != null)
                                                  {
                                                      udo.RouteMaterials.U_MaterialListCode = routeMaterials.U_MaterialListCode;
                                                  }

                                                  if (routeMaterials.U_MaterialListDesc != null)
                                                  {
                                                      udo.RouteMaterials.U_MaterialListDesc = routeMaterials.U_MaterialListDesc;
                                                  }

                                                  if (routeMaterials.U_MaterialListClass != null)
                                                  {
                                                      udo.RouteMaterials.U_MaterialListClass = routeMaterials.U_MaterialListClass;
                                                  }

                                                  if (routeMaterials.U_ItemCode != null)
                                                  {
                                                      udo.RouteMaterials.U_ItemCode = routeMaterials.U_ItemCode;
                                                  }

                                                  if (routeMaterials.U_RevisionCode != null)
                                                  {
                                                      udo.RouteMaterials.U_RevisionCode = routeMaterials.U_RevisionCode;
                                                  }

                                                  if (routeMaterials.U_ItemName != null)
                                                  {
                                                      udo.RouteMaterials.U_ItemName = routeMaterials.U_ItemName;
                                                  }

                                                  // The quantity is converted to double; the unit of
                                                  // measure, warehouse and issue type below are string
                                                  // copies.
                                                  if (routeMaterials.U_Quantity.HasValue)
                                                  {
                                                      udo.RouteMaterials.U_Quantity = (double)routeMaterials.U_Quantity.Value;
                                                  }

                                                  if (routeMaterials.U_UoM != null)
                                                  {
                                                      udo.RouteMaterials.U_UoM = routeMaterials.U_UoM;
                                                  }

                                                  if (routeMaterials.U_WhsCode != null)
                                                  {
                                                      udo.RouteMaterials.U_WhsCode = routeMaterials.U_WhsCode;
                                                  }

                                                  if (routeMaterials.U_IssueType != null)
                                                  {
                                                      udo.RouteMaterials.U_IssueType = routeMaterials.U_IssueType;
                                                  }

                                                  // Per-row call for RouteMaterials.
                                                  this.UDFsToUdo(udo.RouteMaterials, routeMaterials, true);
                                              });
            // RouteTools follow RouteMaterials, with the same null-to-empty replacement on the
            // model.
            if (model.RouteTools == null)
            {
                model.RouteTools = new System.Collections.Generic.List<RouteTool>();
            }

            var udoRouteTools = udo.RouteTools;
            var udoRouteToolsChilds = (udoRouteTools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Existing RouteTools rows are deleted highest position first when WithDefauls is
            // false.
            if (!model.WithDefauls.Value) foreach (var cp in udoRouteToolsChilds.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) udoRouteTools.DelRowAtPos(cp);
            // Tool items are written in order, each onto the trailing blank row or a newly added
            // row.
            model.RouteTools.ForEach(routeTools =>
                                              {
                                                  udoRouteTools.SetCurrentLine(udoRouteTools.Count - 1);

                                                  if ((udoRouteTools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                                  {
                                                      udoRouteTools.Add();
                                                      udoRouteTools.SetCurrentLine(udoRouteTools.Count - 1);
                                                  }

                                                  // U_TemplateLineNo, the item and MI codes and names,
                                                  // the serial number and the description are copied
                                                  // field by field when present.
                                                  if (routeTools.U_TemplateLineNo.HasValue)
                                                  {
                                                      udo.RouteTools.U_TemplateLineNo = routeTools.U_TemplateLineNo.Value;
                                                  }

                                                  if (routeTools.U_ItemCode != null)
                                                  {
                                                      udo.RouteTools.U_ItemCode = routeTools.U_ItemCode;
                                                  }

                                                  if (routeTools.U_ItemName != null)
                                                  {
                                                      udo.RouteTools.U_ItemName = routeTools.U_ItemName;
                                                  }

                                                  if (routeTools.U_MICode != null)
                                                  {
                                                      udo.RouteTools.U_MICode = routeTools.U_MICode;
                                                  }

                                                  if (routeTools.U_MIName != null)
                                                  {
                                                      udo.RouteTools.U_MIName = routeTools.U_MIName;
                                                  }

                                                  if (routeTools.U_SerialNo != null)
                                                  {
                                                      udo.RouteTools.U_SerialNo = routeTools.U_SerialNo;
                                                  }

                                                  if (routeTools.U_Description != null)
                                                  {
                                                      udo.RouteTools.U_Description = routeTools.U_Description;
                                                  }

                                                  // U_Hours, U_Quantity and U_TotalHours are each
                                                  // converted to double and copied independently; the
                                                  // total is not computed here. Example: hours 2 and
                                                  // quantity 3 with a null total leave the row's
                                                  // U_TotalHours unchanged rather than set to 6.
                                                  if (routeTools.U_Hours.HasValue)
                                                  {
                                                      udo.RouteTools.U_Hours = (double)routeTools.U_Hours.Value;
                                                  }

                                                  if (routeTools.U_Quantity.HasValue)
                                                  {
                                                      udo.RouteTools.U_Quantity = (double)routeTools.U_Quantity.Value;
                                                  }

                                                  if (routeTools.U_TotalHours.HasValue)
                                                  {
                                                      udo.RouteTools.U_TotalHours = (double)routeTools.U_TotalHours.Value;
                                                  }

                                                  // U_MO is a string copy under the non-null rule.
                                                  if (routeTools.U_MO != null)
                                                  {
                                                      udo.RouteTools.U_MO = routeTools.U_MO;
                                                  }

                                                  // Per-row call for RouteTools.
                                                  this.UDFsToUdo(udo.RouteTools, routeTools, true);
                                              });
            // Materials come after all route collections; a null list becomes an empty list on the
            // model.
            if (model.Materials == null)
            {
                model.Materials = new System.Collections.Generic.List<Models.Material>();
            }

            var udoMaterials = udo.Materials;
            var udoMaterialsChilds = (udoMaterials as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Existing Materials rows are deleted highest position first when WithDefauls is
            // false.
            if (!model.WithDefauls.Value) foreach (var cp in udoMaterialsChilds.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) udoMaterials.DelRowAtPos(cp);
            // Material items are placed by the last-row rule in model order.
            model.Materials.ForEach(materials =>
                                              {
                                                  udoMaterials.SetCurrentLine(udoMaterials.Count - 1);

                                                  if ((udoMaterials as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                                  {
                                                      udoMaterials.Add();
                                                      udoMaterials.SetCurrentLine(udoMaterials.Count - 1);
                                                  }

                                                  // Item code, revision and name are separate string
                                                  // copies; the name is not looked up from the code
                                                  // here.
                                                  if (materials.U_ItemCode != null)
                                                  {
                                                      udo.Materials.U_ItemCode = materials.U_ItemCode;
                                                  }

                                                  if (materials.U_RevisionCode != null)
                                                  {
                                                      udo.Materials.U_RevisionCode = materials.U_RevisionCode;
                                                  }

                                                  if (materials.U_ItemName != null)
                                                  {
                                                      udo.Materials.U_ItemName = materials.U_ItemName;
                                                  }

                                                  // The quantity is converted to double. The unit of
                                                  // measure, warehouse and issue type below are copied
                                                  // as strings.
                                                  if (materials.U_Quantity.HasValue)
                                                  {
                                                      udo.Materials.U_Quantity = (double)materials.U_Quantity.Value;
                                                  }

                                                  if (materials.U_UoM != null)
                                                  {
                                                      udo.Materials.U_UoM = materials.U_UoM;
                                                  }

                                                  if (materials.U_WhsCode != null)
                                                  {
                                                      udo.Materials.U_WhsCode = materials.U_WhsCode;
                                                  }

                                                  if (materials.U_IssueType != null)
                                                  {
                                                      udo.Materials.U_IssueType = materials.U_IssueType;
                                                  }

                                                  // Per-row call for Materials.
                                                  this.UDFsToUdo(udo.Materials, materials, true);
                                              });
            // Tools is the tenth and last collection; a null model list is replaced with an empty
            // one, the same as for the other nine.
            if (model.Tools == null)
            {
                model.Tools = new System.Collections.Generic.List<Models.Tool>();
            }

            var udoTools = udo.Tools;
            var udoToolsChilds = (udoTools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Existing Tools rows are deleted by descending position when WithDefauls is false,
            // the last of the ten such checks.
            if (!model.WithDefauls.Value) foreach (var cp in udoToolsChilds.Select(i => ((CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i)) udoTools.DelRowAtPos(cp);
            // Tool items are written in model order, each onto the trailing row or a newly added
            // one.
            model.Tools.ForEach(tools =>
                                              {
                                                  udoTools.SetCurrentLine(udoTools.Count - 1);

                                                  if ((udoTools as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                                  {
                                                      udoTools.Add();
                                                      udoTools.SetCurrentLine(udoTools.Count - 1);
                                                  }

                                                  // The item code, name, MI code and name, serial
                                                  // number and description are independent non-null
                                                  // string copies.
                                                  if (tools.U_ItemCode != null)
                                                  {
                                                      udo.Tools.U_ItemCode = tools.U_ItemCode;
                                                  }

                                                  if (tools.U_ItemName != null)
                                                  {
                                                      udo.Tools.U_ItemName = tools.U_ItemName;
                                                  }

                                                  if (tools.U_MICode != null)
                                                  {
                                                      udo.Tools.U_MICode = tools.U_MICode;
                                                  }

                                                  if (tools.U_MIName != null)
                                                  {
                                                      udo.Tools.U_MIName = tools.U_MIName;
                                                  }

                                                  if (tools.U_SerialNo != null)
                                                  {
                                                      udo.Tools.U_SerialNo = tools.U_SerialNo;
                                                  }

                                                  if (tools.U_Description != null)
                                                  {
                                                      udo.Tools.U_Description = tools.U_Description;
                                                  }

                                                  // Hours, quantity and total hours are each converted
                                                  // to double separately. As on RouteTools, the total
                                                  // is copied from the model, not computed from the
                                                  // other two.
                                                  if (tools.U_Hours.HasValue)
                                                  {
                                                      udo.Tools.U_Hours = (double)tools.U_Hours.Value;
                                                  }

                                                  if (tools.U_Quantity.HasValue)
                                                  {
                                                      udo.Tools.U_Quantity = (double)tools.U_Quantity.Value;
                                                  }

                                                  if (tools.U_TotalHours.HasValue)
                                                  {
                                                      udo.Tools.U_TotalHours = (double)tools.U_TotalHours.Value;
                                                  }

                                                  // U_MO is the last field copied onto a tool row.
                                                  if (tools.U_MO != null)
                                                  {
                                                      udo.Tools.U_MO = tools.U_MO;
                                                  }

                                                  // Per-row call for Tools, the final UDFsToUdo call
                                                  // of the method.
                                                  this.UDFsToUdo(udo.Tools, tools, true);
                                              });
            // Returns the same udo object that was passed in, now carrying the header values, the
            // per-collection row changes and every child row written above.
            return udo;

        }
    }
}
