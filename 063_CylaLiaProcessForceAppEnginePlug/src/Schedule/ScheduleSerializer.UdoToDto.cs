/*
 * Copies the child lines of a schedule DTO into the matching child tables of an ISchedule UDO
 * bean, as one part of a partial serializer class. It handles ten collections in a fixed order:
 * serviced MIs, tasks, checklists, route templates, route tasks, route checklists, route
 * materials, route tools, materials and tools. Each collection goes through the same steps. The
 * bean's cursor is put on the last row, and a new row is appended only if that row is already
 * filled. U_LineNum is always written, other fields are copied only when the DTO carries a value,
 * and UDFsToUdo then copies the line's user-defined fields onto the same row.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    public partial class ScheduleSerializer : ProcessForceUdoBeanSerializer<Models.Models.Schedule.Schedule, API.Documents.PlantMaintenance.Schedule.ISchedule>
    {
        /// <summary>
        /// Changes only the udo argument and only reads dto; header-level fields are not touched
        /// here, only child tables. Existing filled rows in the bean are kept, and every DTO line
        /// is written to the last row or to a newly appended row, in the order of the DTO list. A
        /// null DTO collection is skipped, while an empty one loops zero times; in both cases the
        /// bean's rows for that collection stay as they were.
        /// </summary>
        protected override void UdoToDto(ISchedule udo, Models.Models.Schedule.Schedule dto)
        {

            #region ServicedMIs

            // A null ServicedMIs list leaves the UDO's serviced MI rows exactly as they were, so
            // callers can send a schedule without this collection.
            if (dto.ServicedMIs != null)
            {
                foreach (var servicedMIs in dto.ServicedMIs)
                {
                    // Points the bean at its last row before deciding where to write. Example:
                    // with Count 1, the cursor goes to row 0. If that row is empty, it is reused
                    // for the first DTO line. If it is filled, Add makes Count 2 and the cursor
                    // moves to row 1.
                    udo.ServicedMIs.SetCurrentLine(udo.ServicedMIs.Count - 1);
                    // The check relies on the child collection also implementing
                    // IAdvancedUDOChildBean. With the as-cast, a bean that did not implement it
                    // would give null, and the call would then throw a NullReferenceException.
                    if ((udo.ServicedMIs as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        // A filled last row must not be overwritten, so a fresh row is appended,
                        // and every property set below goes to that new row.
                        udo.ServicedMIs.Add();
                        // The cursor is set to Count - 1 again after Add, so the writes below
                        // reach the newest row whatever position Add leaves the cursor at.
                        udo.ServicedMIs.SetCurrentLine(udo.ServicedMIs.Count - 1);
                    }
                    // Unlike every other field, the line number is written without a null or
                    // HasValue check, and through the bean's string indexer by field name rather
                    // than a typed property.
                    udo.ServicedMIs["U_LineNum"] = servicedMIs.U_LineNum;
                    // Reference-typed fields use a null check. A null DTO value leaves the row's
                    // current or default value in place instead of clearing it, so the DTO cannot
                    // blank a string field this way.
                    if (servicedMIs.U_LineCode != null)
                    {
                        udo.ServicedMIs.U_LineCode = servicedMIs.U_LineCode;
                    }
                    // Nullable value-typed fields are copied only when HasValue is true, and
                    // .Value unwraps them to the non-nullable type the UDO property takes.
                    if (servicedMIs.U_PMType.HasValue)
                    {
                        udo.ServicedMIs.U_PMType = servicedMIs.U_PMType.Value;
                    }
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

                    // The MO type and status follow the same HasValue rule, so a DTO that omits
                    // them keeps whatever the row already holds.
                    if (servicedMIs.U_MOType.HasValue)
                    {
                        udo.ServicedMIs.U_MOType = servicedMIs.U_MOType.Value;
                    }
                    if (servicedMIs.U_MOStatus.HasValue)
                    {
                        udo.ServicedMIs.U_MOStatus = servicedMIs.U_MOStatus.Value;
                    }
                    if (servicedMIs.U_MOPriority != null)
                    {
                        udo.ServicedMIs.U_MOPriority = servicedMIs.U_MOPriority;
                    }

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
                        udo.ServicedMIs.U_TimeBased = servicedMIs.U_TimeBased.Value;
                    }
                    // Each date and time is a separate field with its own check, so a DTO can set
                    // a starting date while leaving the starting time unchanged, and the reverse.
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
                    // The current and last trigger date and time pairs are copied as given; this
                    // method derives none of them from the starting or required values.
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
                    // The interval count and its type are checked separately, so one can be set
                    // without the other; nothing here checks that they agree.
                    if (servicedMIs.U_PerformEvery.HasValue)
                    {
                        udo.ServicedMIs.U_PerformEvery = servicedMIs.U_PerformEvery.Value;
                    }
                    if (servicedMIs.U_PerformEveryType.HasValue)
                    {
                        udo.ServicedMIs.U_PerformEveryType = servicedMIs.U_PerformEveryType.Value;
                    }
                    if (servicedMIs.U_FreqWarning.HasValue)
                    {
                        udo.ServicedMIs.U_FreqWarning = servicedMIs.U_FreqWarning.Value;
                    }
                    if (servicedMIs.U_FreqWarningType.HasValue)
                    {
                        udo.ServicedMIs.U_FreqWarningType = servicedMIs.U_FreqWarningType.Value;
                    }
                    if (servicedMIs.U_MeterBased.HasValue)
                    {
                        udo.ServicedMIs.U_MeterBased = servicedMIs.U_MeterBased.Value;
                    }
                    if (servicedMIs.U_Extluding.HasValue)
                    {
                        udo.ServicedMIs.U_Extluding = servicedMIs.U_Extluding.Value;
                    }
                    if (servicedMIs.U_TriggeredBy.HasValue)
                    {
                        udo.ServicedMIs.U_TriggeredBy = servicedMIs.U_TriggeredBy.Value;
                    }
                    // The explicit cast converts the DTO's numeric value to the double the UDO
                    // property takes. The DTO type does not convert to double implicitly, or no
                    // cast would be needed.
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
                    // U_MeterReading is assigned without a cast, unlike the meter values around
                    // it, so its DTO type already converts implicitly to the UDO property type.
                    if (servicedMIs.U_MeterReading.HasValue)
                    {
                        udo.ServicedMIs.U_MeterReading = servicedMIs.U_MeterReading.Value;
                    }
                    if (servicedMIs.U_LastServiceEndValue.HasValue)
                    {
                        udo.ServicedMIs.U_LastServiceEndValue = (double)servicedMIs.U_LastServiceEndValue.Value;
                    }
                    // Same as U_MeterReading: assigned without a cast, while U_LastServiceEndValue
                    // just above needs the double conversion.
                    if (servicedMIs.U_LastServiceEndMeterReading.HasValue)
                    {
                        udo.ServicedMIs.U_LastServiceEndMeterReading = servicedMIs.U_LastServiceEndMeterReading.Value;
                    }
                    if (servicedMIs.U_MeterInterval.HasValue)
                    {
                        udo.ServicedMIs.U_MeterInterval = (double)servicedMIs.U_MeterInterval.Value;
                    }
                    if (servicedMIs.U_MeterWarning.HasValue)
                    {
                        udo.ServicedMIs.U_MeterWarning = (double)servicedMIs.U_MeterWarning.Value;
                    }
                    if (servicedMIs.U_AssignedTo != null)
                    {
                        udo.ServicedMIs.U_AssignedTo = servicedMIs.U_AssignedTo;
                    }
                    // The last MO document entry is copied as a plain value; this method does not
                    // look up or check that the referenced document exists.
                    if (servicedMIs.U_LastMODocEntry.HasValue)
                    {
                        udo.ServicedMIs.U_LastMODocEntry = servicedMIs.U_LastMODocEntry.Value;
                    }
                    if (servicedMIs.U_DeactivatedDate.HasValue)
                    {
                        udo.ServicedMIs.U_DeactivatedDate = servicedMIs.U_DeactivatedDate.Value;
                    }
                    if (servicedMIs.U_OutOfService.HasValue)
                    {
                        udo.ServicedMIs.U_OutOfService = servicedMIs.U_OutOfService.Value;
                    }

                    // Copies the DTO line's user-defined fields onto the same current row. It has
                    // to run before the next iteration moves the cursor, or those fields would
                    // land on a different row.
                    UDFsToUdo(udo.ServicedMIs, servicedMIs);
                }
            }
            #endregion
            #region Tasks

            // Task lines use the same cursor, append and copy steps as serviced MIs; a null Tasks
            // list leaves the task rows untouched.
            if (dto.Tasks != null)
            {
                foreach (var tasks in dto.Tasks)
                {
                    // Example: an empty last row is reused for the first task. Every later task
                    // finds the previous one filled and gets a newly appended row.
                    udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    if ((udo.Tasks as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Tasks.Add();
                        udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
                    }
                    // Written unconditionally, like the serviced MI line number, so each task row
                    // carries the DTO's U_LineNum.
                    udo.Tasks["U_LineNum"] = tasks.U_LineNum;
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
                    // The estimated duration and people count are copied as given; no total effort
                    // is computed from them here.
                    if (tasks.U_EstimatedDuration.HasValue)
                    {
                        udo.Tasks.U_EstimatedDuration = tasks.U_EstimatedDuration.Value;
                    }
                    if (tasks.U_PeopleRequired.HasValue)
                    {
                        udo.Tasks.U_PeopleRequired = tasks.U_PeopleRequired.Value;
                    }

                    // Adds the task line's user-defined fields to the same row before the loop
                    // moves on.
                    UDFsToUdo(udo.Tasks, tasks);
                }
            }
            #endregion
            #region Checklists

            // Checklist lines follow the same row handling; a null Checklists list skips this
            // section.
            if (dto.Checklists != null)
            {
                foreach (var checklists in dto.Checklists)
                {
                    udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                    if ((udo.Checklists as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Checklists.Add();
                        udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
                    }
                    udo.Checklists["U_LineNum"] = checklists.U_LineNum;
                    // The task line reference is copied as given; nothing here checks that it
                    // matches the U_LineNum of any task written above.
                    if (checklists.U_TaskLineNum.HasValue)
                    {
                        udo.Checklists.U_TaskLineNum = checklists.U_TaskLineNum.Value;
                    }
                    if (checklists.U_Sequence.HasValue)
                    {
                        udo.Checklists.U_Sequence = checklists.U_Sequence.Value;
                    }
                    if (checklists.U_CheckCode != null)
                    {
                        udo.Checklists.U_CheckCode = checklists.U_CheckCode;
                    }
                    if (checklists.U_CheckScope != null)
                    {
                        udo.Checklists.U_CheckScope = checklists.U_CheckScope;
                    }
                    if (checklists.U_Type.HasValue)
                    {
                        udo.Checklists.U_Type = checklists.U_Type.Value;
                    }
                    // The required-entry and done flags are separate nullable values, so each is
                    // kept unchanged when the DTO omits it.
                    if (checklists.U_RequiredEntry.HasValue)
                    {
                        udo.Checklists.U_RequiredEntry = checklists.U_RequiredEntry.Value;
                    }
                    if (checklists.U_Done.HasValue)
                    {
                        udo.Checklists.U_Done = checklists.U_Done.Value;
                    }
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
                    // The follow-up flag, its source and the memo text are checked on their own,
                    // so a memo can be written without the flag, and the reverse.
                    if (checklists.U_FollowUp.HasValue)
                    {
                        udo.Checklists.U_FollowUp = checklists.U_FollowUp.Value;
                    }
                    if (checklists.U_SourceFollowUp.HasValue)
                    {
                        udo.Checklists.U_SourceFollowUp = checklists.U_SourceFollowUp.Value;
                    }
                    if (checklists.U_MemoFollowUp != null)
                    {
                        udo.Checklists.U_MemoFollowUp = checklists.U_MemoFollowUp;
                    }
                    if (checklists.U_Remarks != null)
                    {
                        udo.Checklists.U_Remarks = checklists.U_Remarks;
                    }

                    // User-defined fields for the checklist row, written while the cursor still
                    // points at it.
                    UDFsToUdo(udo.Checklists, checklists);
                }
            }
            #endregion
            #region RouteTemplates

            // Route template lines use the same append-or-reuse row handling; a null
            // RouteTemplates list leaves those rows as they are.
            if (dto.RouteTemplates != null)
            {
                foreach (var routeTemplates in dto.RouteTemplates)
                {
                    udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
                    if ((udo.RouteTemplates as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteTemplates.Add();
                        udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
                    }
                    // The template line number is set unconditionally. Route tasks, materials and
                    // tools carry their own U_TemplateLineNo values, which are copied separately
                    // below.
                    udo.RouteTemplates["U_LineNum"] = routeTemplates.U_LineNum;
                    if (routeTemplates.U_Sequence.HasValue)
                    {
                        udo.RouteTemplates.U_Sequence = routeTemplates.U_Sequence.Value;
                    }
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
                    if (routeTemplates.U_MIExclude.HasValue)
                    {
                        udo.RouteTemplates.U_MIExclude = routeTemplates.U_MIExclude.Value;
                    }
                    if (routeTemplates.U_Dependent.HasValue)
                    {
                        udo.RouteTemplates.U_Dependent = routeTemplates.U_Dependent.Value;
                    }
                    // The advanced-relation flag and its type are copied independently; nothing
                    // here requires a relation type when the flag is set.
                    if (routeTemplates.U_HasAdvRelation.HasValue)
                    {
                        udo.RouteTemplates.U_HasAdvRelation = routeTemplates.U_HasAdvRelation.Value;
                    }
                    if (routeTemplates.U_AdvRelationType != null)
                    {
                        udo.RouteTemplates.U_AdvRelationType = routeTemplates.U_AdvRelationType;
                    }
                    // Duration and hours per day are copied as separate values; nothing here
                    // converts one into the other.
                    if (routeTemplates.U_Duration.HasValue)
                    {
                        udo.RouteTemplates.U_Duration = routeTemplates.U_Duration.Value;
                    }
                    if (routeTemplates.U_HoursPerDay.HasValue)
                    {
                        udo.RouteTemplates.U_HoursPerDay = routeTemplates.U_HoursPerDay.Value;
                    }
                    if (routeTemplates.U_MOPriority != null)
                    {
                        udo.RouteTemplates.U_MOPriority = routeTemplates.U_MOPriority;
                    }
                    if (routeTemplates.U_ParentMO != null)
                    {
                        udo.RouteTemplates.U_ParentMO = routeTemplates.U_ParentMO;
                    }

                    // User-defined fields for the route template row.
                    UDFsToUdo(udo.RouteTemplates, routeTemplates);
                }
            }
            #endregion
            #region RouteTasks

            // Route task lines repeat the task copy plus a template line reference; a null
            // RouteTasks list skips the section.
            if (dto.RouteTasks != null)
            {
                foreach (var routeTasks in dto.RouteTasks)
                {
                    udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                    if ((udo.RouteTasks as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteTasks.Add();
                        udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
                    }
                    udo.RouteTasks["U_LineNum"] = routeTasks.U_LineNum;
                    // The template line reference is copied as given, without checking it against
                    // the route template rows written above.
                    if (routeTasks.U_TemplateLineNo.HasValue)
                    {
                        udo.RouteTasks.U_TemplateLineNo = routeTasks.U_TemplateLineNo.Value;
                    }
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
                    if (routeTasks.U_EstimatedDuration.HasValue)
                    {
                        udo.RouteTasks.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
                    }
                    if (routeTasks.U_PeopleRequired.HasValue)
                    {
                        udo.RouteTasks.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;
                    }

                    // User-defined fields for the route task row.
                    UDFsToUdo(udo.RouteTasks, routeTasks);
                }
            }
            #endregion
            #region RouteChecklists

            // Route checklist lines mirror the checklist copy, except that they reference a route
            // task line instead of a task line.
            if (dto.RouteChecklists != null)
            {
                foreach (var routeChecklists in dto.RouteChecklists)
                {
                    udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                    if ((udo.RouteChecklists as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteChecklists.Add();
                        udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
                    }
                    udo.RouteChecklists["U_LineNum"] = routeChecklists.U_LineNum;
                    // Copied as given; nothing here checks that it matches any route task's
                    // U_LineNum.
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
                    if (routeChecklists.U_Type.HasValue)
                    {
                        udo.RouteChecklists.U_Type = routeChecklists.U_Type.Value;
                    }
                    if (routeChecklists.U_RequiredEntry.HasValue)
                    {
                        udo.RouteChecklists.U_RequiredEntry = routeChecklists.U_RequiredEntry.Value;
                    }
                    if (routeChecklists.U_Done.HasValue)
                    {
                        udo.RouteChecklists.U_Done = routeChecklists.U_Done.Value;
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
                    if (routeChecklists.U_FollowUp.HasValue)
                    {
                        udo.RouteChecklists.U_FollowUp = routeChecklists.U_FollowUp.Value;
                    }
                    if (routeChecklists.U_SourceFollowUp.HasValue)
                    {
                        udo.RouteChecklists.U_SourceFollowUp = routeChecklists.U_SourceFollowUp.Value;
                    }
                    if (routeChecklists.U_MemoFollowUp != null)
                    {
                        udo.RouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
                    }
                    if (routeChecklists.U_Remarks != null)
                    {
                        udo.RouteChecklists.U_Remarks = routeChecklists.U_Remarks;
                    }

                    // User-defined fields for the route checklist row.
                    UDFsToUdo(udo.RouteChecklists, routeChecklists);
                }
            }
            #endregion
            #region RouteMaterials

            // Route material lines use the same row handling; a null RouteMaterials list leaves
            // those rows untouched.
            if (dto.RouteMaterials != null)
            {
                foreach (var routeMaterials in dto.RouteMaterials)
                {
                    udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                    if ((udo.RouteMaterials as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteMaterials.Add();
                        udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
                    }
                    udo.RouteMaterials["U_LineNum"] = routeMaterials.U_LineNum;
                    if (routeMaterials.U_TemplateLineNo.HasValue)
                    {
                        udo.RouteMaterials.U_TemplateLineNo = routeMaterials.U_TemplateLineNo.Value;
                    }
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
                    // The quantity is converted to double for the UDO property, like the other
                    // numeric quantities in this method.
                    if (routeMaterials.U_Quantity.HasValue)
                    {
                        udo.RouteMaterials.U_Quantity = (double)routeMaterials.U_Quantity.Value;
                    }
                    // The unit of measure, warehouse and issue type are separate strings, each
                    // left unchanged when the DTO sends null.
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

                    // User-defined fields for the route material row.
                    UDFsToUdo(udo.RouteMaterials, routeMaterials);
                }
            }
            #endregion
            #region RouteTools

            // Route tool lines use the same row handling; a null RouteTools list skips the
            // section.
            if (dto.RouteTools != null)
            {
                foreach (var routeTools in dto.RouteTools)
                {
                    udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                    if ((udo.RouteTools as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RouteTools.Add();
                        udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
                    }
                    udo.RouteTools["U_LineNum"] = routeTools.U_LineNum;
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
                    // Hours, quantity and total hours are each cast to double and copied on their
                    // own; total hours is not computed from the other two here.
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
                    if (routeTools.U_MO != null)
                    {
                        udo.RouteTools.U_MO = routeTools.U_MO;
                    }

                    // User-defined fields for the route tool row.
                    UDFsToUdo(udo.RouteTools, routeTools);
                }
            }
            #endregion
            #region Materials

            // Material lines use the same append-or-reuse steps; a null Materials list leaves
            // material rows as they were.
            if (dto.Materials != null)
            {
                foreach (var materials in dto.Materials)
                {
                    udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                    if ((udo.Materials as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Materials.Add();
                        udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
                    }
                    udo.Materials["U_LineNum"] = materials.U_LineNum;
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
                    // The quantity is converted to double; a missing quantity leaves the row's
                    // current value in place.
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

                    // User-defined fields for the material row.
                    UDFsToUdo(udo.Materials, materials);
                }
            }
            #endregion
            #region Tools

            // Tool lines use the same row handling, the last section processed; a null Tools list
            // skips it.
            if (dto.Tools != null)
            {
                foreach (var tools in dto.Tools)
                {
                    udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                    if ((udo.Tools as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Tools.Add();
                        udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
                    }
                    udo.Tools["U_LineNum"] = tools.U_LineNum;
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
                    // As with route tools, hours, quantity and total hours are copied
                    // independently, and total hours is taken from the DTO rather than calculated.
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
                    if (tools.U_MO != null)
                    {
                        udo.Tools.U_MO = tools.U_MO;
                    }

                    // User-defined fields for the tool row, which ends the copy for this line; the
                    // method then returns with the bean changed in place.
                    UDFsToUdo(udo.Tools, tools);
                }
            }
            #endregion
        }
    }
}
