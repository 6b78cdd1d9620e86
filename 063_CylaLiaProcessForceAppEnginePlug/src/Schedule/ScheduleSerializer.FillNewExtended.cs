/*
 * Maps a schedule model onto a ProcessForce schedule business object in one pass. It writes the
 * header fields first, then the header user-defined fields, then ten child lists in a fixed order,
 * from serviced items through route rows to schedule tools. Apart from each row's U_LineNum, a
 * field is written only when the model sets it, so a partial model leaves the bean's other values
 * as they were. For each child list, the model's WithDefauls flag decides whether existing rows
 * are deleted before the model's rows are appended. Each row reuses a trailing empty row when
 * there is one, and its user-defined fields are copied last. A null child list on the model is
 * replaced with an empty list on that model object.
 */
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;
	public partial class ScheduleSerializer : ProcessForceUdoBeanSerializer<Models.Models.Schedule.Schedule, ISchedule>
	{
		/// <summary>
		/// Copies an incoming schedule onto the business object. Header fields are written only
		/// when the model sets them, so a null leaves the bean's current or default value in place.
		/// Each child list is then cleared or kept, depending on WithDefauls, and one row per model
		/// item is appended. Returns the same udo instance it was given.
		/// </summary>
		protected override ISchedule FillNewExtended(ISchedule udo, Models.Models.Schedule.Schedule model)
		{
			// Code is guarded like every other header field, so a model that omits it keeps the
			// code the bean already holds. An empty string is not null, so it is written.
			if (model.Code != null)
			{
				udo.Code = model.Code;
			}
			if (model.Name != null)
			{
				udo.Name = model.Name;
			}
			if (model.U_PMType != null)
			{
				// The model carries the underlying numeric value, and it is cast to the API enum.
				// A C# enum cast does not check that the number names a defined member, so any
				// value reaches the bean unchanged.
				udo.U_PMType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMScheduleType)(model.U_PMType.Value);
			}
			if (model.U_PMClassCode != null)
			{
				udo.U_PMClassCode = model.U_PMClassCode;
			}
			if (model.U_Supervisor != null)
			{
				udo.U_Supervisor = model.U_Supervisor;
			}
			// The nullable is unwrapped only after its null check, so .Value cannot throw here.
			// Every value-type field in this method uses the same check-then-unwrap pair.
			if (model.U_DeactivatedDate != null)
			{
				udo.U_DeactivatedDate = model.U_DeactivatedDate.Value;
			}
			if (model.U_OutOfService != null)
			{
				// The Yes/No flags arrive as numbers and are cast to YesNoType one by one.
				// U_OutOfService, U_TimeBased, U_MeterBased and U_Extluding are independent, so
				// one can change while the others keep their bean values.
				udo.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_OutOfService.Value);
			}
			if (model.U_TimeBased != null)
			{
				udo.U_TimeBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_TimeBased.Value);
			}
			if (model.U_MeterBased != null)
			{
				udo.U_MeterBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MeterBased.Value);
			}
			if (model.U_Extluding != null)
			{
				udo.U_Extluding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Extluding.Value);
			}
			// U_PerformEvery and U_PerformEveryType are guarded separately, so a model can change
			// the count without the unit, or the reverse. For example, a model that sets only
			// U_PerformEvery to 3 keeps whatever unit type the bean already has.
			if (model.U_PerformEvery != null)
			{
				udo.U_PerformEvery = model.U_PerformEvery.Value;
			}
			if (model.U_PerformEveryType != null)
			{
				udo.U_PerformEveryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PerformEveryType)(model.U_PerformEveryType.Value);
			}
			// The frequency warning value and its type follow the same rule. Each is written on
			// its own, and neither is derived from the perform-every fields above.
			if (model.U_FreqWarning != null)
			{
				udo.U_FreqWarning = model.U_FreqWarning.Value;
			}
			if (model.U_FreqWarningType != null)
			{
				udo.U_FreqWarningType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.FrequencyWarningType)(model.U_FreqWarningType.Value);
			}
			if (model.U_StartingValue != null)
			{
				// The model value is converted to double before it is stored on the bean. The same
				// conversion is used for the other meter and quantity fields.
				udo.U_StartingValue = (double) model.U_StartingValue.Value;
			}
			if (model.U_MeterInterval != null)
			{
				udo.U_MeterInterval = (double) model.U_MeterInterval.Value;
			}
			if (model.U_MeterWarning != null)
			{
				udo.U_MeterWarning = (double) model.U_MeterWarning.Value;
			}
			// String fields such as U_MeterUnit skip only null. An empty or blank string still
			// overwrites the bean's value.
			if (model.U_MeterUnit != null)
			{
				udo.U_MeterUnit = model.U_MeterUnit;
			}
			if (model.U_PMScope != null)
			{
				udo.U_PMScope = model.U_PMScope;
			}
			// The class, category, code and name for the MI fields have four separate guards, and
			// none is filled from another. A model that sets only U_MICode leaves U_MIName as the
			// bean had it.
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
			// The MO template, class and category codes are copied as given. No lookup or
			// consistency check between them is made here.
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
			// The material list code, name and class are independent. Setting the code does not
			// clear or refresh the name already on the bean.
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
			// U_ManualTrigger and U_SkipRules use the same unchecked YesNoType cast as the earlier
			// header flags.
			if (model.U_ManualTrigger != null)
			{
				udo.U_ManualTrigger = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ManualTrigger.Value);
			}
			if (model.U_SkipRules != null)
			{
				udo.U_SkipRules = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SkipRules.Value);
			}
			// U_Remarks is the last standard header field. Any header value changed after this
			// point comes from the user-defined field copy.
			if (model.U_Remarks != null)
			{
				udo.U_Remarks = model.U_Remarks;
			}
			// Header user-defined fields are copied after the standard header fields and before
			// any child rows are touched.
			UDFsToUdo(udo, model, true);
			// A missing list is replaced with an empty one on the model itself, so the caller sees
			// the change. An empty list appends nothing, but the clearing above still applies when
			// WithDefauls is false.
			if (model.ServicedMIs == null)
			{
				// The empty list makes the ForEach below run zero times instead of throwing on a
				// null list.
				model.ServicedMIs = new System.Collections.Generic.List<ServicedMI>();
			}
			// The row positions come from the master bean's child collection, not from the typed
			// child accessor. Deletion below still goes through udo.ServicedMIs.
			var ServicedMIsChilds = (udo.ServicedMIs as IAdvancedUDOChildBean).IMasterBean.Childs;

			// WithDefauls is read with .Value, so it must be set on the model; a null throws
			// InvalidOperationException. When it is true, the existing rows stay and the model's
			// rows are appended after them. When it is false, every existing row is removed first.
			// The same rule is applied to each child list below.
			if (!model.WithDefauls.Value)
			{
				// OrderByDescending buffers every position before it yields the first one, so the
				// positions are read before any row is deleted. Deleting from the highest position
				// down keeps the lower positions valid. For example, rows at 0, 1 and 2 are
				// removed as 2, 1, 0; removing 0 first would shift the old row 2 to position 1.
				foreach (var i in ServicedMIsChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					// Each position is deleted through the serviced-items accessor. When there are
					// no existing rows, the sequence is empty and nothing is deleted.
					udo.ServicedMIs.DelRowAtPos(i);
				}
			}

			// List<T>.ForEach visits items in list order, so rows are appended in the model's
			// order. If a step throws partway through, the header and the rows already written
			// stay on the bean, because nothing here undoes them.
			model.ServicedMIs.ForEach(servicedMIs =>
			{
				// Moves to the last row so the new item can reuse a trailing empty row instead of
				// leaving it blank. A new row is added only when that last row already holds data.
				// For example, with one blank row and two items, the first item fills the blank
				// row and the second item adds a row.
				udo.ServicedMIs.SetCurrentLine(udo.ServicedMIs.Count - 1);
				// The check runs once for each item, against the row just selected. For example,
				// if the last row is already filled, three model items add three new rows.
				if ((udo.ServicedMIs as IAdvancedUDOChildBean).IsRowFilled())
				{
					// Add appends at the end, so afterwards the new row is at index Count - 1.
					udo.ServicedMIs.Add();
					// The new row is selected again, so the writes below go to it and not to the
					// previously selected row.
					udo.ServicedMIs.SetCurrentLine(udo.ServicedMIs.Count - 1);
				}

				// The line number is written through the indexer on every row, even when other
				// fields are skipped. It is set before the conditional fields, unlike them.
				udo.ServicedMIs["U_LineNum"] = servicedMIs.U_LineNum;

				// Each row field from here on is written through the typed accessor and only when
				// set. A model row that leaves a field null gets whatever the reused or newly
				// added row already holds.
				if (servicedMIs.U_LineCode != null)
				{
					udo.ServicedMIs.U_LineCode = servicedMIs.U_LineCode;
				}
				// Row enums are cast the same way as the header's enums, with no check that the
				// number is a defined member.
				if (servicedMIs.U_PMType != null)
				{
					udo.ServicedMIs.U_PMType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMScheduleType)(servicedMIs.U_PMType.Value);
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
				if (servicedMIs.U_MOType != null)
				{
					udo.ServicedMIs.U_MOType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderType)(servicedMIs.U_MOType.Value);
				}
				if (servicedMIs.U_MOStatus != null)
				{
					udo.ServicedMIs.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(servicedMIs.U_MOStatus.Value);
				}
				if (servicedMIs.U_MOPriority != null)
				{
					udo.ServicedMIs.U_MOPriority = servicedMIs.U_MOPriority;
				}
				// Duration and hours per day are stored as two separate values. No total or limit
				// is computed from them here.
				if (servicedMIs.U_MODuration != null)
				{
					udo.ServicedMIs.U_MODuration = servicedMIs.U_MODuration.Value;
				}
				if (servicedMIs.U_HoursPerDay != null)
				{
					udo.ServicedMIs.U_HoursPerDay = servicedMIs.U_HoursPerDay.Value;
				}
				if (servicedMIs.U_TimeBased != null)
				{
					udo.ServicedMIs.U_TimeBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(servicedMIs.U_TimeBased.Value);
				}
				// Each date and its time are separate guarded fields. A model can set
				// U_StartingDate without U_StartingTime, and the row then keeps its previous time.
				// The required, trigger and last service pairs below work the same way.
				if (servicedMIs.U_StartingDate != null)
				{
					udo.ServicedMIs.U_StartingDate = servicedMIs.U_StartingDate.Value;
				}
				if (servicedMIs.U_StartingTime != null)
				{
					udo.ServicedMIs.U_StartingTime = servicedMIs.U_StartingTime.Value;
				}
				if (servicedMIs.U_RequiredDate != null)
				{
					udo.ServicedMIs.U_RequiredDate = servicedMIs.U_RequiredDate.Value;
				}
				if (servicedMIs.U_RequiredTime != null)
				{
					udo.ServicedMIs.U_RequiredTime = servicedMIs.U_RequiredTime.Value;
				}
				if (servicedMIs.U_CurrentTriggerDate != null)
				{
					udo.ServicedMIs.U_CurrentTriggerDate = servicedMIs.U_CurrentTriggerDate.Value;
				}
				if (servicedMIs.U_CurrentTriggerTime != null)
				{
					udo.ServicedMIs.U_CurrentTriggerTime = servicedMIs.U_CurrentTriggerTime.Value;
				}
				if (servicedMIs.U_LastTriggerDate != null)
				{
					udo.ServicedMIs.U_LastTriggerDate = servicedMIs.U_LastTriggerDate.Value;
				}
				if (servicedMIs.U_LastTriggerTime != null)
				{
					udo.ServicedMIs.U_LastTriggerTime = servicedMIs.U_LastTriggerTime.Value;
				}
				if (servicedMIs.U_LastServiceEndDate != null)
				{
					udo.ServicedMIs.U_LastServiceEndDate = servicedMIs.U_LastServiceEndDate.Value;
				}
				if (servicedMIs.U_LastServiceEndTime != null)
				{
					udo.ServicedMIs.U_LastServiceEndTime = servicedMIs.U_LastServiceEndTime.Value;
				}
				// The row-level frequency fields mirror the header's but are written on their own.
				// Nothing here copies the header's U_PerformEvery or warning values down to the
				// rows.
				if (servicedMIs.U_PerformEvery != null)
				{
					udo.ServicedMIs.U_PerformEvery = servicedMIs.U_PerformEvery.Value;
				}
				if (servicedMIs.U_PerformEveryType != null)
				{
					udo.ServicedMIs.U_PerformEveryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PerformEveryType)(servicedMIs.U_PerformEveryType.Value);
				}
				if (servicedMIs.U_FreqWarning != null)
				{
					udo.ServicedMIs.U_FreqWarning = servicedMIs.U_FreqWarning.Value;
				}
				if (servicedMIs.U_FreqWarningType != null)
				{
					udo.ServicedMIs.U_FreqWarningType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule.FrequencyWarningType)(servicedMIs.U_FreqWarningType.Value);
				}
				if (servicedMIs.U_MeterBased != null)
				{
					udo.ServicedMIs.U_MeterBased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(servicedMIs.U_MeterBased.Value);
				}
				if (servicedMIs.U_Extluding != null)
				{
					udo.ServicedMIs.U_Extluding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(servicedMIs.U_Extluding.Value);
				}
				// U_TriggeredBy is cast to PMTriggeredBy. The header has no matching field in this
				// method.
				if (servicedMIs.U_TriggeredBy != null)
				{
					udo.ServicedMIs.U_TriggeredBy = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.PMTriggeredBy)(servicedMIs.U_TriggeredBy.Value);
				}
				// Row meter values are cast to double, like the header's meter fields.
				if (servicedMIs.U_StartingValue != null)
				{
					udo.ServicedMIs.U_StartingValue = (double) servicedMIs.U_StartingValue.Value;
				}
				if (servicedMIs.U_RequiredMeterValue != null)
				{
					udo.ServicedMIs.U_RequiredMeterValue = (double) servicedMIs.U_RequiredMeterValue.Value;
				}
				if (servicedMIs.U_CurrentTriggerValue != null)
				{
					udo.ServicedMIs.U_CurrentTriggerValue = (double) servicedMIs.U_CurrentTriggerValue.Value;
				}
				if (servicedMIs.U_LastTriggerValue != null)
				{
					udo.ServicedMIs.U_LastTriggerValue = (double) servicedMIs.U_LastTriggerValue.Value;
				}
				if (servicedMIs.U_MeterReading != null)
				{
					// Assigned without a double cast, unlike the other meter values in this row.
					udo.ServicedMIs.U_MeterReading = servicedMIs.U_MeterReading.Value;
				}
				if (servicedMIs.U_LastServiceEndValue != null)
				{
					udo.ServicedMIs.U_LastServiceEndValue = (double) servicedMIs.U_LastServiceEndValue.Value;
				}
				// Like U_MeterReading, this value is assigned without a double cast.
				if (servicedMIs.U_LastServiceEndMeterReading != null)
				{
					udo.ServicedMIs.U_LastServiceEndMeterReading = servicedMIs.U_LastServiceEndMeterReading.Value;
				}
				if (servicedMIs.U_MeterInterval != null)
				{
					udo.ServicedMIs.U_MeterInterval = (double) servicedMIs.U_MeterInterval.Value;
				}
				if (servicedMIs.U_MeterWarning != null)
				{
					udo.ServicedMIs.U_MeterWarning = (double) servicedMIs.U_MeterWarning.Value;
				}
				if (servicedMIs.U_AssignedTo != null)
				{
					udo.ServicedMIs.U_AssignedTo = servicedMIs.U_AssignedTo;
				}
				// U_LastMODocEntry is unwrapped and stored as given. No lookup is made on it here.
				if (servicedMIs.U_LastMODocEntry != null)
				{
					udo.ServicedMIs.U_LastMODocEntry = servicedMIs.U_LastMODocEntry.Value;
				}
				if (servicedMIs.U_DeactivatedDate != null)
				{
					udo.ServicedMIs.U_DeactivatedDate = servicedMIs.U_DeactivatedDate.Value;
				}
				// The row's U_OutOfService is set independently of the header flag with the same
				// name.
				if (servicedMIs.U_OutOfService != null)
				{
					udo.ServicedMIs.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(servicedMIs.U_OutOfService.Value);
				}
				// Row user-defined fields are copied last, so they follow the standard fields
				// written above.
				UDFsToUdo(udo.ServicedMIs, servicedMIs, true);
				
			});
			// Tasks follow the same clear-then-append pattern as the serviced items.
			if (model.Tasks == null)
			{
				// Tasks are written only after every serviced item row. If the serviced list
				// throws, the task rows are left as they were.
				model.Tasks = new System.Collections.Generic.List<Task>();
			}
			// As with serviced items, the positions come from the master bean reached through the
			// task accessor, and the deletions go through udo.Tasks.
			var TasksChilds = (udo.Tasks as IAdvancedUDOChildBean).IMasterBean.Childs;

			// WithDefauls is read again here. Because the serviced-item block has already read it,
			// a null would have thrown there, before any task row was touched.
			if (!model.WithDefauls.Value)
			{
				foreach (var i in TasksChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.Tasks.DelRowAtPos(i);
				}
			}

			// Appends one task row per model item, reusing a trailing empty row if there is one.
			model.Tasks.ForEach(tasks =>
			{
				udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
				if ((udo.Tasks as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.Tasks.Add();
					udo.Tasks.SetCurrentLine(udo.Tasks.Count - 1);
				}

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
				// U_EstimatedDuration and U_PeopleRequired are unwrapped as given. No labour total
				// is derived from them here.
				if (tasks.U_EstimatedDuration != null)
				{
					udo.Tasks.U_EstimatedDuration = tasks.U_EstimatedDuration.Value;
				}
				if (tasks.U_PeopleRequired != null)
				{
					udo.Tasks.U_PeopleRequired = tasks.U_PeopleRequired.Value;
				}
				// Task user-defined fields are copied after the task's standard fields, the same
				// order every row type uses.
				UDFsToUdo(udo.Tasks, tasks, true);
				
			});
			// Checklist rows carry U_TaskLineNum, which is copied as given and not remapped to the
			// task rows just written.
			if (model.Checklists == null)
			{
				model.Checklists = new System.Collections.Generic.List<Checklist>();
			}
			var ChecklistsChilds = (udo.Checklists as IAdvancedUDOChildBean).IMasterBean.Childs;

			// Checklist rows are cleared by their own positions. Clearing tasks above does not
			// remove checklist rows, and clearing checklists here does not remove tasks.
			if (!model.WithDefauls.Value)
			{
				foreach (var i in ChecklistsChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.Checklists.DelRowAtPos(i);
				}
			}

			// Appends one checklist row per model item; a null U_TaskLineNum leaves the bean's
			// value unchanged.
			model.Checklists.ForEach(checklists =>
			{
				udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
				if ((udo.Checklists as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.Checklists.Add();
					udo.Checklists.SetCurrentLine(udo.Checklists.Count - 1);
				}

				udo.Checklists["U_LineNum"] = checklists.U_LineNum;

				if (checklists.U_TaskLineNum != null)
				{
					udo.Checklists.U_TaskLineNum = checklists.U_TaskLineNum.Value;
				}
				// U_Sequence is only stored, and rows are appended in model order whatever their
				// sequence numbers. For example, items with sequences 2 then 1 stay in that row
				// order.
				if (checklists.U_Sequence != null)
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
				// U_Type becomes a CheckpointType. The route checklist rows below use the same
				// enum for their own U_Type.
				if (checklists.U_Type != null)
				{
					udo.Checklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(checklists.U_Type.Value);
				}
				if (checklists.U_RequiredEntry != null)
				{
					udo.Checklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_RequiredEntry.Value);
				}
				if (checklists.U_Done != null)
				{
					udo.Checklists.U_Done = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_Done.Value);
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
				// The three follow-up fields are guarded separately, so setting U_FollowUp does
				// not clear an existing U_MemoFollowUp or U_SourceFollowUp.
				if (checklists.U_FollowUp != null)
				{
					udo.Checklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(checklists.U_FollowUp.Value);
				}
				if (checklists.U_SourceFollowUp != null)
				{
					udo.Checklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(checklists.U_SourceFollowUp.Value);
				}
				if (checklists.U_MemoFollowUp != null)
				{
					udo.Checklists.U_MemoFollowUp = checklists.U_MemoFollowUp;
				}
				if (checklists.U_Remarks != null)
				{
					udo.Checklists.U_Remarks = checklists.U_Remarks;
				}
				UDFsToUdo(udo.Checklists, checklists, true);
				
			});
			// Route templates are written before the route tasks, materials and tools, whose
			// U_TemplateLineNo values are copied unchanged.
			if (model.RouteTemplates == null)
			{
				model.RouteTemplates = new System.Collections.Generic.List<RouteTemplate>();
			}
			var RouteTemplatesChilds = (udo.RouteTemplates as IAdvancedUDOChildBean).IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				// Route template rows are cleared before any route task, material or tool row is
				// touched, because those lists are processed later in this method.
				foreach (var i in RouteTemplatesChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.RouteTemplates.DelRowAtPos(i);
				}
			}

			// Appends one route template row per model item, reusing a trailing empty row.
			model.RouteTemplates.ForEach(routeTemplates =>
			{
				udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
				if ((udo.RouteTemplates as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.RouteTemplates.Add();
					udo.RouteTemplates.SetCurrentLine(udo.RouteTemplates.Count - 1);
				}

				udo.RouteTemplates["U_LineNum"] = routeTemplates.U_LineNum;

				// Sequence, duration and hours per day are unwrapped as given. No scheduling is
				// worked out from them here.
				if (routeTemplates.U_Sequence != null)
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
				if (routeTemplates.U_MIExclude != null)
				{
					udo.RouteTemplates.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTemplates.U_MIExclude.Value);
				}
				if (routeTemplates.U_Dependent != null)
				{
					udo.RouteTemplates.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTemplates.U_Dependent.Value);
				}
				// U_HasAdvRelation is a YesNoType cast and U_AdvRelationType is a string copied as
				// given. Neither requires the other, so the flag can be set with no relation type.
				if (routeTemplates.U_HasAdvRelation != null)
				{
					udo.RouteTemplates.U_HasAdvRelation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeTemplates.U_HasAdvRelation.Value);
				}
				if (routeTemplates.U_AdvRelationType != null)
				{
					udo.RouteTemplates.U_AdvRelationType = routeTemplates.U_AdvRelationType;
				}
				if (routeTemplates.U_Duration != null)
				{
					udo.RouteTemplates.U_Duration = routeTemplates.U_Duration.Value;
				}
				if (routeTemplates.U_HoursPerDay != null)
				{
					udo.RouteTemplates.U_HoursPerDay = routeTemplates.U_HoursPerDay.Value;
				}
				if (routeTemplates.U_MOPriority != null)
				{
					udo.RouteTemplates.U_MOPriority = routeTemplates.U_MOPriority;
				}
				// U_ParentMO is stored as given and is not looked up or resolved here.
				if (routeTemplates.U_ParentMO != null)
				{
					udo.RouteTemplates.U_ParentMO = routeTemplates.U_ParentMO;
				}
				UDFsToUdo(udo.RouteTemplates, routeTemplates, true);
				
			});
			// Route tasks follow the same clear-then-append rule, driven by the same WithDefauls
			// flag.
			if (model.RouteTasks == null)
			{
				model.RouteTasks = new System.Collections.Generic.List<RouteTask>();
			}
			var RouteTasksChilds = (udo.RouteTasks as IAdvancedUDOChildBean).IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				// Route task rows are deleted by their own positions. Route checklists that point
				// at them are cleared only in their own block further down.
				foreach (var i in RouteTasksChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.RouteTasks.DelRowAtPos(i);
				}
			}

			// U_TemplateLineNo is copied as the caller supplied it; no check ties it to a route
			// template row.
			model.RouteTasks.ForEach(routeTasks =>
			{
				udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
				if ((udo.RouteTasks as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.RouteTasks.Add();
					udo.RouteTasks.SetCurrentLine(udo.RouteTasks.Count - 1);
				}

				udo.RouteTasks["U_LineNum"] = routeTasks.U_LineNum;

				// When the template line number is null, the row keeps whatever value it already
				// had. A set value is stored even if no route template row uses that number.
				if (routeTasks.U_TemplateLineNo != null)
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
				if (routeTasks.U_EstimatedDuration != null)
				{
					udo.RouteTasks.U_EstimatedDuration = routeTasks.U_EstimatedDuration.Value;
				}
				if (routeTasks.U_PeopleRequired != null)
				{
					udo.RouteTasks.U_PeopleRequired = routeTasks.U_PeopleRequired.Value;
				}
				UDFsToUdo(udo.RouteTasks, routeTasks, true);
				
			});
			// Route checklist rows refer to route task rows through U_RouteTaskLineNum, which is
			// copied unchanged.
			if (model.RouteChecklists == null)
			{
				model.RouteChecklists = new System.Collections.Generic.List<RouteChecklist>();
			}
			var RouteChecklistsChilds = (udo.RouteChecklists as IAdvancedUDOChildBean).IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				foreach (var i in RouteChecklistsChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.RouteChecklists.DelRowAtPos(i);
				}
			}

			// Appends one route checklist row per model item.
			model.RouteChecklists.ForEach(routeChecklists =>
			{
				udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
				if ((udo.RouteChecklists as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.RouteChecklists.Add();
					udo.RouteChecklists.SetCurrentLine(udo.RouteChecklists.Count - 1);
				}

				// As in every list, U_LineNum is written without a null check, before the
				// conditional fields.
				udo.RouteChecklists["U_LineNum"] = routeChecklists.U_LineNum;

				if (routeChecklists.U_RouteTaskLineNum != null)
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
				// Route checklist enums use the same casts as the schedule checklists,
				// CheckpointType and YesNoType, and they are equally unchecked.
				if (routeChecklists.U_Type != null)
				{
					udo.RouteChecklists.U_Type = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType)(routeChecklists.U_Type.Value);
				}
				if (routeChecklists.U_RequiredEntry != null)
				{
					udo.RouteChecklists.U_RequiredEntry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_RequiredEntry.Value);
				}
				if (routeChecklists.U_Done != null)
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
				if (routeChecklists.U_FollowUp != null)
				{
					udo.RouteChecklists.U_FollowUp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routeChecklists.U_FollowUp.Value);
				}
				if (routeChecklists.U_SourceFollowUp != null)
				{
					udo.RouteChecklists.U_SourceFollowUp = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.FollowUpSource)(routeChecklists.U_SourceFollowUp.Value);
				}
				if (routeChecklists.U_MemoFollowUp != null)
				{
					udo.RouteChecklists.U_MemoFollowUp = routeChecklists.U_MemoFollowUp;
				}
				// U_Remarks is the last standard route checklist field before the row's
				// user-defined fields.
				if (routeChecklists.U_Remarks != null)
				{
					udo.RouteChecklists.U_Remarks = routeChecklists.U_Remarks;
				}
				UDFsToUdo(udo.RouteChecklists, routeChecklists, true);
				
			});
			// Route materials are cleared or kept by the same flag as every other list.
			if (model.RouteMaterials == null)
			{
				model.RouteMaterials = new System.Collections.Generic.List<RouteMaterial>();
			}
			var RouteMaterialsChilds = (udo.RouteMaterials as IAdvancedUDOChildBean).IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				// Route materials are cleared only through their own accessor. Schedule materials,
				// filled later, are left alone here.
				foreach (var i in RouteMaterialsChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.RouteMaterials.DelRowAtPos(i);
				}
			}

			// U_Quantity is converted to double; all other fields are copied only when set.
			model.RouteMaterials.ForEach(routeMaterials =>
			{
				udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
				if ((udo.RouteMaterials as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.RouteMaterials.Add();
					udo.RouteMaterials.SetCurrentLine(udo.RouteMaterials.Count - 1);
				}

				udo.RouteMaterials["U_LineNum"] = routeMaterials.U_LineNum;

				// The template line number links this row to a route template only by value.
				// Nothing here checks that such a template row exists.
				if (routeMaterials.U_TemplateLineNo != null)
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
				if (routeMaterials.U_Quantity != null)
				{
					udo.RouteMaterials.U_Quantity = (double) routeMaterials.U_Quantity.Value;
				}
				if (routeMaterials.U_UoM != null)
				{
					udo.RouteMaterials.U_UoM = routeMaterials.U_UoM;
				}
				if (routeMaterials.U_WhsCode != null)
				{
					udo.RouteMaterials.U_WhsCode = routeMaterials.U_WhsCode;
				}
				// U_IssueType is a plain string copied only when set. Schedule materials below
				// handle it the same way.
				if (routeMaterials.U_IssueType != null)
				{
					udo.RouteMaterials.U_IssueType = routeMaterials.U_IssueType;
				}
				UDFsToUdo(udo.RouteMaterials, routeMaterials, true);
				
			});
			// Route tools follow the same clear-then-append pattern.
			if (model.RouteTools == null)
			{
				model.RouteTools = new System.Collections.Generic.List<RouteTool>();
			}
			var RouteToolsChilds = (udo.RouteTools as IAdvancedUDOChildBean).IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				foreach (var i in RouteToolsChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.RouteTools.DelRowAtPos(i);
				}
			}

			// U_Hours, U_Quantity and U_TotalHours are each copied separately; U_TotalHours is
			// taken from the model and not computed here.
			model.RouteTools.ForEach(routeTools =>
			{
				udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
				if ((udo.RouteTools as IAdvancedUDOChildBean).IsRowFilled())
				{
					udo.RouteTools.Add();
					udo.RouteTools.SetCurrentLine(udo.RouteTools.Count - 1);
				}

				udo.RouteTools["U_LineNum"] = routeTools.U_LineNum;

				if (routeTools.U_TemplateLineNo != null)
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
				// Hours and quantity are each cast to double and stored separately.
				if (routeTools.U_Hours != null)
				{
					udo.RouteTools.U_Hours = (double) routeTools.U_Hours.Value;
				}
				if (routeTools.U_Quantity != null)
				{
					udo.RouteTools.U_Quantity = (double) routeTools.U_Quantity.Value;
				}
				// With U_Hours 2 and U_Quantity 3 but no U_TotalHours, the row's total hours keep
				// the bean's existing value rather than becoming 6.
				if (routeTools.U_TotalHours != null)
				{
					udo.RouteTools.U_TotalHours = (double) routeTools.U_TotalHours.Value;
				}
				if (routeTools.U_MO != null)
				{
					udo.RouteTools.U_MO = routeTools.U_MO;
				}
				UDFsToUdo(udo.RouteTools, routeTools, true);
				
			});
			// Schedule-level materials are handled separately from the route materials above.
			if (model.Materials == null)
			{
				model.Materials = new System.Collections.Generic.List<Material>();
			}
			var MaterialsChilds = (udo.Materials as IAdvancedUDOChildBean).IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				// Schedule material positions come from the Materials accessor's master bean, and
				// the rows are deleted through udo.Materials. Route material rows written above
				// are not touched here.
				foreach (var i in MaterialsChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.Materials.DelRowAtPos(i);
				}
			}

			// Appends one material row per model item; U_Quantity is converted to double.
			model.Materials.ForEach(materials =>
			{
				udo.Materials.SetCurrentLine(udo.Materials.Count - 1);
				if ((udo.Materials as IAdvancedUDOChildBean).IsRowFilled())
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
				if (materials.U_Quantity != null)
				{
					// A quantity such as 2.5 is stored as the double 2.5. Null quantities leave
					// the row's value unchanged.
					udo.Materials.U_Quantity = (double) materials.U_Quantity.Value;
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
				UDFsToUdo(udo.Materials, materials, true);
				
			});
			// Schedule-level tools are the last child list written.
			if (model.Tools == null)
			{
				model.Tools = new System.Collections.Generic.List<Tool>();
			}
			var ToolsChilds = (udo.Tools as IAdvancedUDOChildBean).IMasterBean.Childs;

			if (!model.WithDefauls.Value)
			{
				// Tools are the last list cleared. When WithDefauls is false, all ten child lists
				// have been emptied and refilled by the end of the method.
				foreach (var i in ToolsChilds.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.Tools.DelRowAtPos(i);
				}
			}

			// As with route tools, U_TotalHours is copied as given and is not derived from U_Hours
			// and U_Quantity.
			model.Tools.ForEach(tools =>
			{
				udo.Tools.SetCurrentLine(udo.Tools.Count - 1);
				if ((udo.Tools as IAdvancedUDOChildBean).IsRowFilled())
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
				// Schedule tools share field names with route tools, but each list is filled only
				// from its own model list.
				if (tools.U_Hours != null)
				{
					udo.Tools.U_Hours = (double) tools.U_Hours.Value;
				}
				if (tools.U_Quantity != null)
				{
					udo.Tools.U_Quantity = (double) tools.U_Quantity.Value;
				}
				if (tools.U_TotalHours != null)
				{
					udo.Tools.U_TotalHours = (double) tools.U_TotalHours.Value;
				}
				if (tools.U_MO != null)
				{
					udo.Tools.U_MO = tools.U_MO;
				}
				// After the last tool row's user-defined fields the bean holds the whole schedule.
				// This method does not save it.
				UDFsToUdo(udo.Tools, tools, true);
				
			});
			// Returns the bean passed in after it has been filled; no new instance is created
			// here.
			return udo;
		}
	}
}
