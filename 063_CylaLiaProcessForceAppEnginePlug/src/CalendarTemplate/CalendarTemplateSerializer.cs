/*
 * Converts a calendar template between a UDO bean (header fields plus two child row sets, working
 * hours and holidays) and a plain model, in both directions. ToModel copies header fields and only
 * the filled child rows into new lists. Update writes non-null model values onto an existing UDO,
 * deletes child rows whose line number the model lacks or that are empty, then edits rows matched
 * by line number or appends rows whose line number is zero. FillNew and FillNewExtended populate a
 * new UDO, clearing its existing child rows first when WithDefauls is false; the extended variant
 * also writes system fields and child line numbers through the string indexer. Child rows are
 * written through a cursor: SetCurrentLine picks a row and the collection's own properties then
 * address that row.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CalendarTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CalendarTemplate
{
    public class CalendarTemplateSerializer : ProcessForceUdoBeanSerializer<Models.Models.CalendarTemplate.CalendarTemplate, ICalendarTemplate>
    {
        /// <summary>
        /// Builds a fresh model; header fields are copied as they are, nulls included, and child
        /// rows are copied in the UDO's row order.
        /// </summary>
        public override Models.Models.CalendarTemplate.CalendarTemplate ToModel(ICalendarTemplate udo)
        {
            var model = new Models.Models.CalendarTemplate.CalendarTemplate();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_TemplateCode = udo.U_TemplateCode;
            model.U_TemplateName = udo.U_TemplateName;
            UDFsToModel(udo, model);
            model.WorkingHours = new System.Collections.Generic.List<CalendarTemplateWorkingHours>();
            // Only rows reporting IsRowFilled are copied, so a UDO holding three rows with the
            // third blank yields a list of two entries.
            udo.WorkingHours.Where(udoWorkingHours => (udoWorkingHours as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoWorkingHours =>
            {
                CalendarTemplateWorkingHours workingHours = new CalendarTemplateWorkingHours();
                model.WorkingHours.Add(workingHours);
                workingHours.U_Day = udoWorkingHours.U_Day;
                workingHours.U_FromTime = udoWorkingHours.U_FromTime;
                workingHours.U_ToTime = udoWorkingHours.U_ToTime;
                workingHours.U_TemplateCode = udoWorkingHours.U_TemplateCode;
                // The line number is kept on the model so that Update can later match each model
                // row back to its UDO row.
                workingHours.U_LineNum = udoWorkingHours.U_LineNum;
                UDFsToModel(udoWorkingHours, workingHours);
            }
                );
            // Holidays follow the same filtered copy as working hours, with the same line-number
            // carry-over.
            model.Holidays = new System.Collections.Generic.List<CalendarTemplateHolidays>();
            udo.Holidays.Where(udoHolidays => (udoHolidays as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoHolidays =>
            {
                CalendarTemplateHolidays holidays = new CalendarTemplateHolidays();
                model.Holidays.Add(holidays);
                holidays.U_Date = udoHolidays.U_Date;
                holidays.U_Remarks = udoHolidays.U_Remarks;
                holidays.U_TemplateCode = udoHolidays.U_TemplateCode;
                holidays.U_LineNum = udoHolidays.U_LineNum;
                UDFsToModel(udoHolidays, holidays);
            }
                );
            return model;
        }

        /// <summary>
        /// Applies a partial update: a null header value or a null or valueless child field means
        /// leave the existing UDO value unchanged.
        /// </summary>
        public override ICalendarTemplate Update(ICalendarTemplate udo,Models.Models.CalendarTemplate.CalendarTemplate model)
        {
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            if (model.U_TemplateCode != null)
            {
                udo.U_TemplateCode = model.U_TemplateCode;
            }
            if (model.U_TemplateName != null)
            {
                udo.U_TemplateName = model.U_TemplateName;
            }
            UDFsToUdo(udo, model, true);
            // A null list is treated as empty, and the deletion step below then removes every
            // existing working-hours row, because no row can match an empty list.
            if (model.WorkingHours == null) model.WorkingHours = new System.Collections.Generic.List<Models.Models.CalendarTemplate.CalendarTemplateWorkingHours>();
            // These row beans serve twice: to pick rows to delete and, later, to find the row for
            // a model line number.
            var workingHoursMasterBean = (udo.WorkingHours as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Collects the positions of rows that have no model entry with the same line number,
            // or that are empty. OrderByDescending buffers the positions before any deletion, and
            // deleting from the highest down keeps lower positions valid: with positions 1 and 3
            // to remove, 3 goes first. Deleting 1 first would shift the old row 3 to position 2.
            foreach (var position in workingHoursMasterBean.Where(childBean => !model.WorkingHours.Any(workingHours => (childBean as ICalendarTemplateWorkingHours).U_LineNum == workingHours.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.WorkingHours.DelRowAtPos(position);
            }
            model.WorkingHours.ForEach(workingHours =>
            {
                ICalendarTemplateWorkingHours udoWorkingHours = null;
                // Line number zero marks a row that is new in the model; any other number must
                // identify an existing UDO row.
                if (workingHours.U_LineNum == 0)
                {
                    // Moves the cursor to the last row and reuses it when it is empty. Otherwise a
                    // row is appended and the cursor moves onto it: with two filled rows, Add
                    // makes Count 3 and the cursor goes to index 2.
                    udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                    if ((udo.WorkingHours as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.WorkingHours.Add();
                        udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                    }
                    // The collection itself stands for the row under the cursor, so the writes
                    // below land on that row.
                    udoWorkingHours = udo.WorkingHours;   
                }
                else
                {
                    // Finds the row with the same line number; if none exists the update stops
                    // with a NotFoundException naming the interface's U_LineNum and the missing
                    // value.
                    udoWorkingHours = workingHoursMasterBean.FirstOrDefault(childBean => (childBean as ICalendarTemplateWorkingHours).U_LineNum == workingHours.U_LineNum) as ICalendarTemplateWorkingHours;
                    if (udoWorkingHours == null)
                    {
                        throw new NotFoundException($"{typeof(ICalendarTemplateWorkingHours).FullName}.{nameof(CalendarTemplateWorkingHours.U_LineNum)}",$"{workingHours.U_LineNum}");
                    }
                }
                // U_LineNum is never written here, since it is what identifies the row.
                if(workingHours.U_Day!=null) udoWorkingHours.U_Day = workingHours.U_Day;
                if(workingHours.U_FromTime.HasValue) udoWorkingHours.U_FromTime = workingHours.U_FromTime.Value;
                if(workingHours.U_ToTime.HasValue) udoWorkingHours.U_ToTime = workingHours.U_ToTime.Value;
                if(workingHours.U_TemplateCode!=null) udoWorkingHours.U_TemplateCode = workingHours.U_TemplateCode;
                UDFsToUdo(udoWorkingHours, workingHours, true);
            }
                );
            // Holidays repeat the working-hours steps: a null list empties the rows, unmatched or
            // empty rows are deleted from the highest position down, line number zero appends or
            // reuses a row, and any other number must match an existing row.
            if (model.Holidays == null) model.Holidays = new System.Collections.Generic.List<Models.Models.CalendarTemplate.CalendarTemplateHolidays>();
            var holidaysMasterBean = (udo.Holidays as IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in holidaysMasterBean.Where(childBean => !model.Holidays.Any(holidays => (childBean as ICalendarTemplateHolidays).U_LineNum == holidays.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Holidays.DelRowAtPos(position);
            }
            model.Holidays.ForEach(holidays =>
            {
                ICalendarTemplateHolidays udoHolidays = null;
                if (holidays.U_LineNum == 0)
                {
                    // Reuses the trailing row only when it is still empty, so a blank row left at
                    // the end is filled instead of leaving a gap.
                    udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                    if ((udo.Holidays as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Holidays.Add();
                        udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                    }
                    udoHolidays = udo.Holidays;   
                }
                else
                {
                    // Unknown holiday line numbers raise the same NotFoundException as working
                    // hours, built from the holiday interface's name.
                    udoHolidays = holidaysMasterBean.FirstOrDefault(childBean => (childBean as ICalendarTemplateHolidays).U_LineNum == holidays.U_LineNum) as ICalendarTemplateHolidays;
                    if (udoHolidays == null)
                    {
                        throw new NotFoundException($"{typeof(ICalendarTemplateHolidays).FullName}.{nameof(CalendarTemplateHolidays.U_LineNum)}",$"{holidays.U_LineNum}");
                    }
                }
                if(holidays.U_Date.HasValue) udoHolidays.U_Date = holidays.U_Date.Value;
                if(holidays.U_Remarks!=null) udoHolidays.U_Remarks = holidays.U_Remarks;
                if(holidays.U_TemplateCode!=null) udoHolidays.U_TemplateCode = holidays.U_TemplateCode;
                UDFsToUdo(udoHolidays, holidays, true);
            }
                );
            return udo;
        }

        /// <summary>
        /// Fills a UDO being created. Unlike Update, U_TemplateCode is written even when null.
        /// Model child line numbers are ignored, and each model row becomes a new or reused
        /// trailing row.
        /// </summary>
        public override ICalendarTemplate FillNew(ICalendarTemplate udo,Models.Models.CalendarTemplate.CalendarTemplate model)
        {
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            udo.U_TemplateCode = model.U_TemplateCode;
            if (model.U_TemplateName != null)
            {
                udo.U_TemplateName = model.U_TemplateName;
            }
            UDFsToUdo(udo, model, true);
            if (model.WorkingHours == null) model.WorkingHours = new System.Collections.Generic.List<Models.Models.CalendarTemplate.CalendarTemplateWorkingHours>();
            var workingHoursMasterBean = (udo.WorkingHours as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every row the UDO already holds is deleted, from the
            // highest position down, before the model rows are added. When it is true, those rows
            // stay and the model rows follow them.
            if (!model.WithDefauls.Value)
            {
                foreach (var position in workingHoursMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.WorkingHours.DelRowAtPos(position);
                }
            }
            model.WorkingHours.ForEach(workingHours =>
            {
                // Each model row either reuses the empty last row or appends one, so the rows keep
                // the model's order after any rows that were kept.
                udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                if ((udo.WorkingHours as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.WorkingHours.Add();
                    udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                }
                // Unset model fields leave the new row's current values in place.
                if(workingHours.U_Day!=null) udo.WorkingHours.U_Day = workingHours.U_Day;
                if(workingHours.U_FromTime.HasValue) udo.WorkingHours.U_FromTime = workingHours.U_FromTime.Value;
                if(workingHours.U_ToTime.HasValue) udo.WorkingHours.U_ToTime = workingHours.U_ToTime.Value;
                if(workingHours.U_TemplateCode!=null) udo.WorkingHours.U_TemplateCode = workingHours.U_TemplateCode;
                UDFsToUdo(udo.WorkingHours, workingHours, true);
            }
                );
            if (model.Holidays == null) model.Holidays = new System.Collections.Generic.List<Models.Models.CalendarTemplate.CalendarTemplateHolidays>();
            var holidaysMasterBean = (udo.Holidays as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Holidays get the same conditional clearing, driven by the same WithDefauls flag.
            if (!model.WithDefauls.Value)
            {
                foreach (var position in holidaysMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Holidays.DelRowAtPos(position);
                }
            }
            model.Holidays.ForEach(holidays =>
            {
                // The cursor step matches the working-hours loop: reuse an empty trailing row,
                // else Add and move to it.
                udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                if ((udo.Holidays as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Holidays.Add();
                    udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                }
                if(holidays.U_Date.HasValue) udo.Holidays.U_Date = holidays.U_Date.Value;
                if(holidays.U_Remarks!=null) udo.Holidays.U_Remarks = holidays.U_Remarks;
                if(holidays.U_TemplateCode!=null) udo.Holidays.U_TemplateCode = holidays.U_TemplateCode;
                UDFsToUdo(udo.Holidays, holidays, true);
            }
                );
            return udo;
        }

        /// <summary>
        /// Like FillNew, but it also sets Code, Name, DocEntry, Object, LogInst and UserSign
        /// through the indexer keyed by property name. Those fields are assigned as they are, nulls
        /// included, while the U_ header fields keep FillNew's null checks.
        /// </summary>
        protected override ICalendarTemplate FillNewExtended(ICalendarTemplate udo,Models.Models.CalendarTemplate.CalendarTemplate model)
        {
            udo[nameof(udo.Code)] = model.Code;
            udo[nameof(udo.Name)] = model.Name;
            udo[nameof(udo.DocEntry)] = model.DocEntry;
            udo[nameof(udo.Object)] = model.Object;
            udo[nameof(udo.LogInst)] = model.LogInst;
            udo[nameof(udo.UserSign)] = model.UserSign;
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            udo.U_TemplateCode = model.U_TemplateCode;
            if (model.U_TemplateName != null)
            {
                udo.U_TemplateName = model.U_TemplateName;
            }
            // The header's user-defined fields are copied before the child rows are touched, in
            // the same order as FillNew.
            UDFsToUdo(udo, model, true);
            if (model.WorkingHours == null) model.WorkingHours = new System.Collections.Generic.List<Models.Models.CalendarTemplate.CalendarTemplateWorkingHours>();
            var workingHoursMasterBean = (udo.WorkingHours as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Clearing depends on WithDefauls exactly as in FillNew.
            if (!model.WithDefauls.Value)
            {
                foreach (var position in workingHoursMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.WorkingHours.DelRowAtPos(position);
                }
            }

            model.WorkingHours.ForEach(workingHours =>
            {
                udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                if ((udo.WorkingHours as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.WorkingHours.Add();
                    udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                }
                // Unlike FillNew, the model's line number is written onto the row through the
                // indexer, so rows keep the numbers the model carries, zero included.
                udo.WorkingHours[nameof(udo.WorkingHours.U_LineNum)] = workingHours.U_LineNum;
                if(workingHours.U_Day!=null) udo.WorkingHours.U_Day = workingHours.U_Day;
                if(workingHours.U_FromTime.HasValue) udo.WorkingHours.U_FromTime = workingHours.U_FromTime.Value;
                if(workingHours.U_ToTime.HasValue) udo.WorkingHours.U_ToTime = workingHours.U_ToTime.Value;
                if(workingHours.U_TemplateCode!=null) udo.WorkingHours.U_TemplateCode = workingHours.U_TemplateCode;
                UDFsToUdo(udo.WorkingHours, workingHours, true);
            }
                );
            if (model.Holidays == null) model.Holidays = new System.Collections.Generic.List<Models.Models.CalendarTemplate.CalendarTemplateHolidays>();
            var holidaysMasterBean = (udo.Holidays as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Holidays are cleared under the same WithDefauls rule before the model rows are
            // added.
            if (!model.WithDefauls.Value)
            {
                foreach (var position in holidaysMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Holidays.DelRowAtPos(position);
                }
            }

            model.Holidays.ForEach(holidays =>
            {
                udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                if ((udo.Holidays as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Holidays.Add();
                    udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                }
                // Holiday rows likewise receive the model's line number through the indexer before
                // their remaining fields are set.
                udo.Holidays[nameof(udo.Holidays.U_LineNum)] = holidays.U_LineNum;
                if(holidays.U_Date.HasValue) udo.Holidays.U_Date = holidays.U_Date.Value;
                if(holidays.U_Remarks!=null) udo.Holidays.U_Remarks = holidays.U_Remarks;
                if(holidays.U_TemplateCode!=null) udo.Holidays.U_TemplateCode = holidays.U_TemplateCode;
                UDFsToUdo(udo.Holidays, holidays, true);
            }
                );
            return udo;
        }

    }
}
