/*
 * Converts an employee calendar between its API object, which has a header and three child tables
 * (working hours, working-hour exceptions and holidays), and the plugin model. ToModel reads the
 * header and only the filled child rows. Update merges a model into an existing object: it matches
 * child rows on U_LineNum, deletes rows the model no longer lists, edits matched rows and appends
 * rows whose line number is zero. FillNew and FillNewExtended fill a new object, optionally
 * clearing its preset rows first; the extended variant also writes the header system fields and
 * each row's line number. In every write path a null model value leaves the target value
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar;
using CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.EmployeeCalendar
{
    /// <summary>
    /// The base class is given the model type and the API interface, and these overrides supply the
    /// field-by-field copying for each direction. UDFsToModel and UDFsToUdo are inherited; they run
    /// after the named fields of each header and row.
    /// </summary>
    public class EmployeeCalendarSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar.EmployeeCalendar, IEmployeeCalendar>
    {
        /// <summary>
        /// Builds a fresh model and does not keep a reference to the API object. The three child
        /// lists are always created, so a calendar with no filled rows yields empty lists rather
        /// than null.
        /// </summary>
        public override AppEngine.Plugin.Models.Models.EmployeeCalendar.EmployeeCalendar ToModel(IEmployeeCalendar udo)
        {
            var model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar.EmployeeCalendar();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_EmployeeId = udo.U_EmployeeId;
            // Runs after the fixed header fields, so anything it sets on the model is applied on
            // top of the values copied above.
            UDFsToModel(udo, model);


            // The model row is added to the list before its fields are set. Because the list holds
            // the same object, the order makes no difference to the result.
            model.WorkingHours = new List<EmployeeCalendarWorkingHours>();
            // Rows for which IsRowFilled is false are skipped, so empty placeholder rows never
            // reach the model. The ToList call copies the filtered rows before ForEach walks them.
            udo.WorkingHours.Where(udoWorkingHours => ((IAdvancedUDOChildBean)udoWorkingHours).IsRowFilled()).ToList().ForEach(udoWorkingHours =>
            {
                var modelWorkingHours = new EmployeeCalendarWorkingHours();
                model.WorkingHours.Add(modelWorkingHours);
                modelWorkingHours.U_Day = udoWorkingHours.U_Day;
                modelWorkingHours.U_FromTime = udoWorkingHours.U_FromTime;
                modelWorkingHours.U_ToTime = udoWorkingHours.U_ToTime;
                modelWorkingHours.U_ParentCode = udoWorkingHours.U_ParentCode;
                // U_LineNum is read through IUDOChildBean. It is the key that Update later uses to
                // find this same row again, so it must survive the round trip unchanged.
                modelWorkingHours.U_LineNum = (udoWorkingHours as IUDOChildBean).U_LineNum;

                UDFsToModel(udoWorkingHours, modelWorkingHours);

            });
            model.WorkingHoursExceptions = new List<EmployeeCalendarWorkingHoursExceptions>();
            // Uses the same filter as working hours: only filled exception rows are copied,
            // including their remarks text.
            udo.WorkingHoursExceptions.Where(udoWorkingHoursExceptions => ((IAdvancedUDOChildBean)udoWorkingHoursExceptions).IsRowFilled()).ToList().ForEach(udoWorkingHoursExceptions =>
            {
                var modelWorkingHoursExceptions = new EmployeeCalendarWorkingHoursExceptions();
                model.WorkingHoursExceptions.Add(modelWorkingHoursExceptions);
                modelWorkingHoursExceptions.U_Date = udoWorkingHoursExceptions.U_Date;
                modelWorkingHoursExceptions.U_FromTime = udoWorkingHoursExceptions.U_FromTime;
                modelWorkingHoursExceptions.U_ToTime = udoWorkingHoursExceptions.U_ToTime;
                modelWorkingHoursExceptions.U_Remarks = udoWorkingHoursExceptions.U_Remarks;
                modelWorkingHoursExceptions.U_ParentCode = udoWorkingHoursExceptions.U_ParentCode;
                modelWorkingHoursExceptions.U_LineNum = (udoWorkingHoursExceptions as IUDOChildBean).U_LineNum;

                UDFsToModel(udoWorkingHoursExceptions, modelWorkingHoursExceptions);

            });
            model.Holidays = new List<EmployeeCalendarHolidays>();
            // Holidays carry only a date, remarks and the parent code, plus the line number that
            // Update matches on.
            udo.Holidays.Where(udoHolidays => ((IAdvancedUDOChildBean)udoHolidays).IsRowFilled()).ToList().ForEach(udoHolidays =>
            {
                var modelHolidays = new EmployeeCalendarHolidays();
                model.Holidays.Add(modelHolidays);
                modelHolidays.U_Date = udoHolidays.U_Date;
                modelHolidays.U_Remarks = udoHolidays.U_Remarks;
                modelHolidays.U_ParentCode = udoHolidays.U_ParentCode;
                modelHolidays.U_LineNum = (udoHolidays as IUDOChildBean).U_LineNum;

                UDFsToModel(udoHolidays, modelHolidays);

            });
            return model;
        }
        /// <summary>
        /// Works in three phases for each child table: delete unwanted rows, then walk the model
        /// rows, editing the rows it matches and appending the new ones. Deleting first means
        /// reused empty rows and positions are settled before any row is written.
        /// </summary>
        public override IEmployeeCalendar Update(IEmployeeCalendar udo, AppEngine.Plugin.Models.Models.EmployeeCalendar.EmployeeCalendar model)
        {
            // Version fields are only overwritten when the model supplies them, so a caller can
            // omit them without clearing the stored values.
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
            // Assigned without a null check, so the model's employee id always replaces the stored
            // one.
            udo.U_EmployeeId = model.U_EmployeeId;
            UDFsToUdo(udo, model, true);

            // A null list is replaced by an empty list on the model itself. The deletion step
            // below then treats every existing row as unmatched, so a missing list removes all
            // working-hour rows.
            if (model.WorkingHours == null) model.WorkingHours = new List<EmployeeCalendarWorkingHours>();
            // Childs gives one object per existing row. These objects are used both to find rows
            // to delete and to look up rows to edit by line number.
            var workingHoursMasterBean = (udo.WorkingHours as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is marked for deletion when no model row has its U_LineNum, or when it is not
            // filled. Positions are sorted from high to low so each deletion leaves the earlier
            // positions valid. For example, to remove positions 1 and 3, deleting 3 first keeps 1
            // in place, whereas deleting 1 first would move the old row 3 to position 2.
            foreach (var childBean in workingHoursMasterBean.Where(childBean => !model.WorkingHours.Any(workingHours => (childBean as IEmployeeCalendarWorkingHours).U_LineNum == workingHours.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(childBean => (childBean as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
              // DelRowAtPos takes the row position, not the line number.
              udo.WorkingHours.DelRowAtPos(childBean);
            }
            model.WorkingHours.ForEach(workingHours =>
            {
                // The line number decides the path: zero means a new row, and any other value must
                // name a row that already exists.
                IEmployeeCalendarWorkingHours bean = null;
                if (workingHours.U_LineNum == 0)
                {
                    // Moves the cursor to the last row. If that row is an empty placeholder it is
                    // reused rather than adding another one. For example, with Count 3 and a
                    // filled last row, Add makes Count 4 and the cursor moves to position 3.
                    udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                    if ((udo.WorkingHours as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.WorkingHours.Add(); udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                    }
                    // The collection object itself is the target here. Its properties write to
                    // whichever row SetCurrentLine last selected, so the cursor must not move
                    // before the fields below are set.
                    bean = udo.WorkingHours;
                }
                else
                {
                    // Finds the existing row by line number among the Childs objects and writes
                    // directly to that row object instead of moving the collection cursor.
                    bean = (workingHoursMasterBean.FirstOrDefault(childBean => (childBean as IEmployeeCalendarWorkingHours).U_LineNum == workingHours.U_LineNum) as IEmployeeCalendarWorkingHours);
                    // An unknown non-zero line number throws, with the field name and the value in
                    // the exception. Deletions and earlier model rows of this call have already
                    // been applied by then.
                    if (bean == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar.IEmployeeCalendarWorkingHours.U_LineNum", $"{workingHours.U_LineNum}");
                }
                // Each field is copied only when the model value is non-null, so a partial model
                // row edits just the fields it carries.
                if(workingHours.U_Day != null) bean.U_Day = workingHours.U_Day;
                // The nullable time is cast to DateTime only after its null check, so the cast
                // cannot fail here.
                if(workingHours.U_FromTime != null) bean.U_FromTime = (System.DateTime)workingHours.U_FromTime;
                if(workingHours.U_ToTime != null) bean.U_ToTime = (System.DateTime)workingHours.U_ToTime;
                if(workingHours.U_ParentCode != null) bean.U_ParentCode = workingHours.U_ParentCode;

                UDFsToUdo(bean, workingHours, true);
            });
            // Repeats the delete, match and append sequence for exception rows; a null or empty
            // list removes them all.
            if (model.WorkingHoursExceptions == null) model.WorkingHoursExceptions = new List<EmployeeCalendarWorkingHoursExceptions>();
            var workingHoursExceptionsMasterBean = (udo.WorkingHoursExceptions as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same rule as for working hours: unmatched or unfilled exception rows are removed,
            // highest position first.
            foreach (var childBean in workingHoursExceptionsMasterBean.Where(childBean => !model.WorkingHoursExceptions.Any(workingHoursExceptions => (childBean as IEmployeeCalendarWorkingHoursExceptions).U_LineNum == workingHoursExceptions.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(childBean => (childBean as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
              udo.WorkingHoursExceptions.DelRowAtPos(childBean);
            }
            model.WorkingHoursExceptions.ForEach(workingHoursExceptions =>
            {
                IEmployeeCalendarWorkingHoursExceptions bean = null;
                // Zero appends a new exception row at the end, reusing a trailing empty row if
                // there is one.
                if (workingHoursExceptions.U_LineNum == 0)
                {
                    udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                    if ((udo.WorkingHoursExceptions as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.WorkingHoursExceptions.Add(); udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                    }
                    bean = udo.WorkingHoursExceptions;
                }
                else
                {
                    bean = (workingHoursExceptionsMasterBean.FirstOrDefault(childBean => (childBean as IEmployeeCalendarWorkingHoursExceptions).U_LineNum == workingHoursExceptions.U_LineNum) as IEmployeeCalendarWorkingHoursExceptions);
                    // Fails the same way as for working hours when no existing exception row
                    // carries the given line number.
                    if (bean == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar.IEmployeeCalendarWorkingHoursExceptions.U_LineNum", $"{workingHoursExceptions.U_LineNum}");
                }
                if(workingHoursExceptions.U_Date != null) bean.U_Date = (System.DateTime)workingHoursExceptions.U_Date;
                if(workingHoursExceptions.U_FromTime != null) bean.U_FromTime = (System.DateTime)workingHoursExceptions.U_FromTime;
                if(workingHoursExceptions.U_ToTime != null) bean.U_ToTime = (System.DateTime)workingHoursExceptions.U_ToTime;
                if(workingHoursExceptions.U_Remarks != null) bean.U_Remarks = workingHoursExceptions.U_Remarks;
                if(workingHoursExceptions.U_ParentCode != null) bean.U_ParentCode = workingHoursExceptions.U_ParentCode;

                UDFsToUdo(bean, workingHoursExceptions, true);
            });
            // Holidays follow the same pattern; an empty list removes every holiday row.
            if (model.Holidays == null) model.Holidays = new List<EmployeeCalendarHolidays>();
            var holidaysMasterBean = (udo.Holidays as IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var childBean in holidaysMasterBean.Where(childBean => !model.Holidays.Any(holidays => (childBean as IEmployeeCalendarHolidays).U_LineNum == holidays.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(childBean => (childBean as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
              udo.Holidays.DelRowAtPos(childBean);
            }
            model.Holidays.ForEach(holidays =>
            {
                IEmployeeCalendarHolidays bean = null;
                // As above, zero appends a row and any other line number must already exist among
                // the holiday rows.
                if (holidays.U_LineNum == 0)
                {
                    udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                    if ((udo.Holidays as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Holidays.Add(); udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                    }
                    bean = udo.Holidays;
                }
                else
                {
                    bean = (holidaysMasterBean.FirstOrDefault(childBean => (childBean as IEmployeeCalendarHolidays).U_LineNum == holidays.U_LineNum) as IEmployeeCalendarHolidays);
                    if (bean == null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar.IEmployeeCalendarHolidays.U_LineNum", $"{holidays.U_LineNum}");
                }
                if(holidays.U_Date != null) bean.U_Date = (System.DateTime)holidays.U_Date;
                if(holidays.U_Remarks != null) bean.U_Remarks = holidays.U_Remarks;
                if(holidays.U_ParentCode != null) bean.U_ParentCode = holidays.U_ParentCode;

                UDFsToUdo(bean, holidays, true);
            });
            // Returns the same object that was passed in, now changed in place.
            return udo;
        }

        /// <summary>
        /// Fills a new object without writing header system fields or row line numbers. Every model
        /// row is appended, because no matching by line number takes place.
        /// </summary>
        public override IEmployeeCalendar FillNew(IEmployeeCalendar udo, AppEngine.Plugin.Models.Models.EmployeeCalendar.EmployeeCalendar model)
        {
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
            udo.U_EmployeeId = model.U_EmployeeId;
            UDFsToUdo(udo, model, true);

            if (model.WorkingHours == null) model.WorkingHours = new List<EmployeeCalendarWorkingHours>();
            var workingHoursMasterBean = (udo.WorkingHours as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every existing working-hour row is removed first, highest
            // position first, so only model rows remain. When it is true, rows already on the
            // object are kept and the model rows follow them.
            if (!model.WithDefauls.Value)
                foreach (var childBean in workingHoursMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i))
                {
                    udo.WorkingHours.DelRowAtPos(childBean);
                }
            model.WorkingHours.ForEach(workingHours =>
            {
                // Selects the last row and reuses it if it is unfilled. This means the first model
                // row can land in an empty preset row instead of after it.
                udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                if ((udo.WorkingHours as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.WorkingHours.Add(); udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                }

                // Writes through the collection's current row, so these assignments must come
                // after the SetCurrentLine calls above.
                if(workingHours.U_Day != null) udo.WorkingHours.U_Day = workingHours.U_Day;
                if(workingHours.U_FromTime != null) udo.WorkingHours.U_FromTime = (System.DateTime)workingHours.U_FromTime;
                if(workingHours.U_ToTime != null) udo.WorkingHours.U_ToTime = (System.DateTime)workingHours.U_ToTime;
                if(workingHours.U_ParentCode != null) udo.WorkingHours.U_ParentCode = workingHours.U_ParentCode;
                UDFsToUdo(udo.WorkingHours, workingHours, true);
            });
            if (model.WorkingHoursExceptions == null) model.WorkingHoursExceptions = new List<EmployeeCalendarWorkingHoursExceptions>();
            var workingHoursExceptionsMasterBean = (udo.WorkingHoursExceptions as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same clearing rule as for working hours, applied to exception rows.
            if (!model.WithDefauls.Value)
                foreach (var childBean in workingHoursExceptionsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i))
                {
                    udo.WorkingHoursExceptions.DelRowAtPos(childBean);
                }
            model.WorkingHoursExceptions.ForEach(workingHoursExceptions =>
            {
                udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                if ((udo.WorkingHoursExceptions as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.WorkingHoursExceptions.Add(); udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                }

                if(workingHoursExceptions.U_Date != null) udo.WorkingHoursExceptions.U_Date = (System.DateTime)workingHoursExceptions.U_Date;
                if(workingHoursExceptions.U_FromTime != null) udo.WorkingHoursExceptions.U_FromTime = (System.DateTime)workingHoursExceptions.U_FromTime;
                if(workingHoursExceptions.U_ToTime != null) udo.WorkingHoursExceptions.U_ToTime = (System.DateTime)workingHoursExceptions.U_ToTime;
                if(workingHoursExceptions.U_Remarks != null) udo.WorkingHoursExceptions.U_Remarks = workingHoursExceptions.U_Remarks;
                if(workingHoursExceptions.U_ParentCode != null) udo.WorkingHoursExceptions.U_ParentCode = workingHoursExceptions.U_ParentCode;
                UDFsToUdo(udo.WorkingHoursExceptions, workingHoursExceptions, true);
            });
            if (model.Holidays == null) model.Holidays = new List<EmployeeCalendarHolidays>();
            var holidaysMasterBean = (udo.Holidays as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same clearing rule, applied to holiday rows.
            if (!model.WithDefauls.Value)
                foreach (var childBean in holidaysMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i))
                {
                    udo.Holidays.DelRowAtPos(childBean);
                }
            model.Holidays.ForEach(holidays =>
            {
                udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                if ((udo.Holidays as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Holidays.Add(); udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                }

                if(holidays.U_Date != null) udo.Holidays.U_Date = (System.DateTime)holidays.U_Date;
                if(holidays.U_Remarks != null) udo.Holidays.U_Remarks = holidays.U_Remarks;
                if(holidays.U_ParentCode != null) udo.Holidays.U_ParentCode = holidays.U_ParentCode;
                UDFsToUdo(udo.Holidays, holidays, true);
            });
            return udo;
        }
        /// <summary>
        /// Matches FillNew, but also copies Code, Name, DocEntry, Object, LogInst and UserSign
        /// through the string indexer. It also sets each row's U_LineNum, so keys taken from the
        /// model end up on the new object.
        /// </summary>
        protected override IEmployeeCalendar FillNewExtended(IEmployeeCalendar udo, AppEngine.Plugin.Models.Models.EmployeeCalendar.EmployeeCalendar model)
        {
            // These header values are assigned without null checks, so a null model value is
            // written as it stands.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_PFVersion != null) udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null) udo.U_PFDBVersion = model.U_PFDBVersion;
            udo.U_EmployeeId = model.U_EmployeeId;
            UDFsToUdo(udo, model, true);

            if (model.WorkingHours == null) model.WorkingHours = new List<EmployeeCalendarWorkingHours>();
            var workingHoursMasterBean = (udo.WorkingHours as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var childBean in workingHoursMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i))
                {
                    udo.WorkingHours.DelRowAtPos(childBean);
                }
            model.WorkingHours.ForEach(workingHours =>
            {
                udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                if ((udo.WorkingHours as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.WorkingHours.Add(); udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                }
                // Writes the model's line number through the indexer onto the row just selected. A
                // model row with line number zero therefore writes zero.
                udo.WorkingHours["U_LineNum"] = workingHours.U_LineNum;
                if(workingHours.U_Day != null) udo.WorkingHours.U_Day = workingHours.U_Day;
                if(workingHours.U_FromTime != null) udo.WorkingHours.U_FromTime = (System.DateTime)workingHours.U_FromTime;
                if(workingHours.U_ToTime != null) udo.WorkingHours.U_ToTime = (System.DateTime)workingHours.U_ToTime;
                if(workingHours.U_ParentCode != null) udo.WorkingHours.U_ParentCode = workingHours.U_ParentCode;
                UDFsToUdo(udo.WorkingHours, workingHours, true);
            });
            if (model.WorkingHoursExceptions == null) model.WorkingHoursExceptions = new List<EmployeeCalendarWorkingHoursExceptions>();
            var workingHoursExceptionsMasterBean = (udo.WorkingHoursExceptions as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var childBean in workingHoursExceptionsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i))
                {
                    udo.WorkingHoursExceptions.DelRowAtPos(childBean);
                }
            model.WorkingHoursExceptions.ForEach(workingHoursExceptions =>
            {
                udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                if ((udo.WorkingHoursExceptions as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.WorkingHoursExceptions.Add(); udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                }
                // Sets the exception row's line number from the model in the same way, before the
                // other fields are written.
                udo.WorkingHoursExceptions["U_LineNum"] = workingHoursExceptions.U_LineNum;
                if(workingHoursExceptions.U_Date != null) udo.WorkingHoursExceptions.U_Date = (System.DateTime)workingHoursExceptions.U_Date;
                if(workingHoursExceptions.U_FromTime != null) udo.WorkingHoursExceptions.U_FromTime = (System.DateTime)workingHoursExceptions.U_FromTime;
                if(workingHoursExceptions.U_ToTime != null) udo.WorkingHoursExceptions.U_ToTime = (System.DateTime)workingHoursExceptions.U_ToTime;
                if(workingHoursExceptions.U_Remarks != null) udo.WorkingHoursExceptions.U_Remarks = workingHoursExceptions.U_Remarks;
                if(workingHoursExceptions.U_ParentCode != null) udo.WorkingHoursExceptions.U_ParentCode = workingHoursExceptions.U_ParentCode;
                UDFsToUdo(udo.WorkingHoursExceptions, workingHoursExceptions, true);
            });
            if (model.Holidays == null) model.Holidays = new List<EmployeeCalendarHolidays>();
            var holidaysMasterBean = (udo.Holidays as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var childBean in holidaysMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).OrderByDescending(i => i))
                {
                    udo.Holidays.DelRowAtPos(childBean);
                }
            model.Holidays.ForEach(holidays =>
            {
                udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                if ((udo.Holidays as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Holidays.Add(); udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                }
                // Sets the holiday row's line number from the model; the date, remarks and parent
                // code follow with their null checks.
                udo.Holidays["U_LineNum"] = holidays.U_LineNum;
                if(holidays.U_Date != null) udo.Holidays.U_Date = (System.DateTime)holidays.U_Date;
                if(holidays.U_Remarks != null) udo.Holidays.U_Remarks = holidays.U_Remarks;
                if(holidays.U_ParentCode != null) udo.Holidays.U_ParentCode = holidays.U_ParentCode;
                UDFsToUdo(udo.Holidays, holidays, true);
            });
            // Returns the object passed in, with the header and all three child tables filled.
            return udo;
        }
    }
}
