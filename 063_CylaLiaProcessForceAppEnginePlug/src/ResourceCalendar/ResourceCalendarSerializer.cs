/*
 * Converts a resource calendar between its business-object form (a header plus working hours,
 * working hour exception and holiday row collections) and the plain ResourceCalendar model, and
 * writes models back into it. ToModel copies the header, user-defined fields and only filled child
 * rows, keeping each row's U_LineNum. Update uses those U_LineNum values to match model rows to
 * stored rows: it deletes stored rows the model no longer lists, edits matched rows and appends
 * rows whose U_LineNum is 0. FillNew and FillNewExtended fill a new object, clearing its existing
 * rows unless WithDefauls is set, and always append model rows; the extended variant also writes
 * key and system fields by name. Version fields and child-row fields are written only when the
 * model value is non-null, and all three write methods replace null child lists on the passed
 * model with empty ones.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceCalendar
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCalendar;

    /// <summary>
    /// Header and row mapping; UDFsToModel and UDFsToUdo are called for the header and for every
    /// row so user-defined fields travel with the fixed ones.
    /// </summary>
    public class ResourceCalendarSerializer : ProcessForceUdoBeanSerializer<ResourceCalendar, IResourceCalendar>
    {
        /// <summary>
        /// Builds a new model from the object; on return all three child lists are non-null, and
        /// empty when the object has no filled rows.
        /// </summary>
        public override ResourceCalendar ToModel(IResourceCalendar udo)
        {
            var model = new ResourceCalendar();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;

            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_ResourceCode = udo.U_ResourceCode;

            // Header user-defined fields are copied after the fixed fields.
            this.UDFsToModel(udo, model);

            model.WorkingHours = new List<ResourceCalendarWorkingHours>();
            // Rows whose IsRowFilled check is false are left out, so an empty trailing row never
            // appears in the model; ToList is needed because ForEach belongs to List, not to the
            // LINQ query.
            udo.WorkingHours.Where(udoWorkingHours => ((IAdvancedUDOChildBean)udoWorkingHours).IsRowFilled()).ToList().ForEach(udoWorkingHours =>
            {
                var i = new ResourceCalendarWorkingHours();
                model.WorkingHours.Add(i);
                i.U_Day = udoWorkingHours.U_Day;
                i.U_FromTime = udoWorkingHours.U_FromTime;
                i.U_ToTime = udoWorkingHours.U_ToTime;

                // U_ParentCode and U_LineNum are kept so that Update can later find this row
                // again, since it matches model rows to stored rows by U_LineNum.
                i.U_ParentCode = udoWorkingHours.U_ParentCode;
                i.U_LineNum = udoWorkingHours.U_LineNum;

                this.UDFsToModel(udoWorkingHours, i);
            });

            model.WorkingHoursExceptions = new List<ResourceCalendarWorkingHoursExceptions>();
            // Same filtering and copying as for working hours, with U_Date and U_Remarks in place
            // of U_Day.
            udo.WorkingHoursExceptions.Where(udoWorkingHoursExceptions => ((IAdvancedUDOChildBean)udoWorkingHoursExceptions).IsRowFilled()).ToList().ForEach(udoWorkingHoursExceptions =>
            {
                var i = new ResourceCalendarWorkingHoursExceptions();
                model.WorkingHoursExceptions.Add(i);
                i.U_Date = udoWorkingHoursExceptions.U_Date;
                i.U_FromTime = udoWorkingHoursExceptions.U_FromTime;
                i.U_ToTime = udoWorkingHoursExceptions.U_ToTime;
                i.U_Remarks = udoWorkingHoursExceptions.U_Remarks;

                i.U_ParentCode = udoWorkingHoursExceptions.U_ParentCode;
                i.U_LineNum = udoWorkingHoursExceptions.U_LineNum;

                this.UDFsToModel(udoWorkingHoursExceptions, i);
            });

            model.Holidays = new List<ResourceCalendarHolidays>();
            // Same pattern again; holiday rows carry only a date and remarks besides their keys.
            udo.Holidays.Where(udoHolidays => ((IAdvancedUDOChildBean)udoHolidays).IsRowFilled()).ToList().ForEach(udoHolidays =>
            {
                var i = new ResourceCalendarHolidays();
                model.Holidays.Add(i);
                i.U_Date = udoHolidays.U_Date;
                i.U_Remarks = udoHolidays.U_Remarks;

                i.U_ParentCode = udoHolidays.U_ParentCode;
                i.U_LineNum = udoHolidays.U_LineNum;

                this.UDFsToModel(udoHolidays, i);
            });

            return model;
        }

        /// <summary>
        /// Merges the model into an existing object in place and returns the same object. The
        /// header is handled first, then each child collection in turn. A NotFoundException thrown
        /// for one row leaves all deletions and edits made earlier in this call on udo.
        /// </summary>
        public override IResourceCalendar Update(IResourceCalendar udo, ResourceCalendar model)
        {
            // Version fields and U_ResourceCode are written only when sent.
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }

            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }

            if (model.U_ResourceCode != null)
            {
                udo.U_ResourceCode = model.U_ResourceCode;
            }
            // Header user-defined fields are written after the fixed header fields.
            this.UDFsToUdo(udo, model, true);

            #region WorkingHours

            // A null list becomes empty, which makes the query below select every stored working
            // hours row for deletion; the assignment also changes the caller's model.
            if (model.WorkingHours == null)
            {
                model.WorkingHours = new List<ResourceCalendarWorkingHours>();
            }

            // Childs holds the stored rows, each exposing U_LineNum and CurrentPosition; the same
            // sequence is searched again below when an existing row is looked up.
            var workingHoursMasterBean = ((IAdvancedUDOChildBean)udo.WorkingHours).IMasterBean.Childs;

            // A stored row is dropped when no model row has its U_LineNum or when it is not
            // filled. Example: stored rows numbered 1, 2 and 3 with model rows 1, 3 and 0 select
            // only row 2. OrderByDescending reads the whole query before yielding, so all
            // positions are gathered before the first delete, and deleting from the highest
            // position down keeps the lower positions valid even if later rows move up.
            var childBeansToDelete = workingHoursMasterBean.Where(childBean => !model.WorkingHours.Any(workingHours => childBean.U_LineNum == workingHours.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i);
            foreach (var childBeanIndex in childBeansToDelete)
            {
                udo.WorkingHours.DelRowAtPos(childBeanIndex);
            }

            model.WorkingHours.ForEach(workingHours =>
            {
                IResourceCalendarWorkingHours updatedChildBean = null;
                // U_LineNum 0 marks a new row. The last line is selected; if it already holds data
                // a line is added and selected, otherwise the empty last line is reused. The
                // collection itself then serves as the target, its writes landing on the current
                // line.
                if (workingHours.U_LineNum == 0)
                {
                    udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.WorkingHours).IsRowFilled())
                    {
                        udo.WorkingHours.Add();
                        udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                    }

                    updatedChildBean = udo.WorkingHours;
                }
                else
                {
                    // A nonzero U_LineNum must match a stored row; when none matches, or the match
                    // is not of the row type, NotFoundException reports the property path and the
                    // number.
                    updatedChildBean = workingHoursMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == workingHours.U_LineNum) as IResourceCalendarWorkingHours;
                    if (updatedChildBean == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.IResourceCalendarWorkingHours.U_LineNum", $"{workingHours.U_LineNum}");
                    }
                }

                // Each field is written only when the model sends it, so a null value leaves the
                // stored value unchanged and cannot clear it.
                if (workingHours.U_Day != null)
                {
                    updatedChildBean.U_Day = workingHours.U_Day;
                }

                if (workingHours.U_FromTime.HasValue)
                {
                    updatedChildBean.U_FromTime = workingHours.U_FromTime.Value;
                }

                if (workingHours.U_ToTime.HasValue)
                {
                    updatedChildBean.U_ToTime = workingHours.U_ToTime.Value;
                }

                // Row user-defined fields are written last, after the fixed row fields.
                this.UDFsToUdo(updatedChildBean, workingHours, true);
            });
            #endregion WorkingHours

            #region WorkingHoursExceptions

            // As for working hours, a null list empties the stored exception rows.
            if (model.WorkingHoursExceptions == null)
            {
                model.WorkingHoursExceptions = new List<ResourceCalendarWorkingHoursExceptions>();
            }

            var workingHoursExceptionsMasterBean = ((IAdvancedUDOChildBean)udo.WorkingHoursExceptions).IMasterBean.Childs;

            // Same rule as for working hours: rows absent from the model or not filled are
            // removed, highest position first.
            var childBeansToDelete2 = workingHoursExceptionsMasterBean.Where(childBean => !model.WorkingHoursExceptions.Any(workingHoursExceptions => childBean.U_LineNum == workingHoursExceptions.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i);
            foreach (var childBeanIndex in childBeansToDelete2)
            {
                udo.WorkingHoursExceptions.DelRowAtPos(childBeanIndex);
            }

            model.WorkingHoursExceptions.ForEach(workingHoursExceptions =>
            {
                IResourceCalendarWorkingHoursExceptions updatedChildBean = null;
                // New exception rows reuse an empty last line or add one, exactly as working hours
                // do.
                if (workingHoursExceptions.U_LineNum == 0)
                {
                    udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.WorkingHoursExceptions).IsRowFilled())
                    {
                        udo.WorkingHoursExceptions.Add();
                        udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                    }

                    updatedChildBean = udo.WorkingHoursExceptions;
                }
                else
                {
                    // Lookup by U_LineNum; an unmatched number stops the update with
                    // NotFoundException, leaving the working hours changes already made.
                    updatedChildBean = workingHoursExceptionsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == workingHoursExceptions.U_LineNum) as IResourceCalendarWorkingHoursExceptions;
                    if (updatedChildBean == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.IResourceCalendarWorkingHoursExceptions.U_LineNum", $"{workingHoursExceptions.U_LineNum}");
                    }
                }

                // Date, times and remarks are each written only when present in the model.
                if (workingHoursExceptions.U_Date.HasValue)
                {
                    updatedChildBean.U_Date = workingHoursExceptions.U_Date.Value;
                }

                if (workingHoursExceptions.U_FromTime.HasValue)
                {
                    updatedChildBean.U_FromTime = workingHoursExceptions.U_FromTime.Value;
                }

                if (workingHoursExceptions.U_ToTime.HasValue)
                {
                    updatedChildBean.U_ToTime = workingHoursExceptions.U_ToTime.Value;
                }

                if (workingHoursExceptions.U_Remarks != null)
                {
                    updatedChildBean.U_Remarks = workingHoursExceptions.U_Remarks;
                }

                // Row user-defined fields follow the fixed fields.
                this.UDFsToUdo(updatedChildBean, workingHoursExceptions, true);
            });
            #endregion WorkingHoursExceptions

            #region Holidays

            // A null holiday list likewise removes every stored holiday row.
            if (model.Holidays == null)
            {
                model.Holidays = new List<ResourceCalendarHolidays>();
            }

            var holidaysMasterBean = ((IAdvancedUDOChildBean)udo.Holidays).IMasterBean.Childs;

            // Holiday rows are pruned by the same U_LineNum and filled-row rule, from the highest
            // position down.
            var childBeansToDelete3 = holidaysMasterBean.Where(childBean => !model.Holidays.Any(holidays => childBean.U_LineNum == holidays.U_LineNum) || !((IAdvancedUDOChildBean)childBean).IsRowFilled()).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i);
            foreach (var childBeanIndex in childBeansToDelete3)
            {
                udo.Holidays.DelRowAtPos(childBeanIndex);
            }

            model.Holidays.ForEach(holidays =>
            {
                IResourceCalendarHolidays updatedChildBean = null;
                // New holiday rows use the same reuse-or-add step on the last line.
                if (holidays.U_LineNum == 0)
                {
                    udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.Holidays).IsRowFilled())
                    {
                        udo.Holidays.Add();
                        udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                    }

                    updatedChildBean = udo.Holidays;
                }
                else
                {
                    // An unmatched holiday U_LineNum throws after both other collections have
                    // already been updated.
                    updatedChildBean = holidaysMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == holidays.U_LineNum) as IResourceCalendarHolidays;
                    if (updatedChildBean == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.IResourceCalendarHolidays.U_LineNum", $"{holidays.U_LineNum}");
                    }
                }

                // Date and remarks are written only when sent.
                if (holidays.U_Date.HasValue)
                {
                    updatedChildBean.U_Date = holidays.U_Date.Value;
                }

                if (holidays.U_Remarks != null)
                {
                    updatedChildBean.U_Remarks = holidays.U_Remarks;
                }

                // Row user-defined fields are written last.
                this.UDFsToUdo(updatedChildBean, holidays, true);
            });
            #endregion Holidays

            return udo;
        }

        /// <summary>
        /// Fills a new object rather than merging: no row is matched by U_LineNum, every model row
        /// is appended, and the model's U_ParentCode and U_LineNum are not written.
        /// </summary>
        public override IResourceCalendar FillNew(IResourceCalendar udo, ResourceCalendar model)
        {
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }

            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }

            // Unlike in Update, U_ResourceCode is written even when the model value is null.
            udo.U_ResourceCode = model.U_ResourceCode;
            this.UDFsToUdo(udo, model, true);

            #region WorkingHours

            if (model.WorkingHours == null)
            {
                model.WorkingHours = new List<ResourceCalendarWorkingHours>();
            }

            var workingHoursMasterBean = ((IAdvancedUDOChildBean)udo.WorkingHours).IMasterBean.Childs;

            // With WithDefauls false every row already in the collection is removed first; with it
            // true those rows are kept and the model rows are appended after them. Each collection
            // checks the flag on its own.
            if ((bool)!model.WithDefauls)
            {
                // No filter here: every position is taken, highest first, so earlier deletes do
                // not move rows still to be deleted.
                var childBeansToDel = workingHoursMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i);
                foreach (var childBeanIndex in childBeansToDel)
                {
                    udo.WorkingHours.DelRowAtPos(childBeanIndex);
                }
            }

            model.WorkingHours.ForEach(workingHours =>
            {
                // Append step: the first model row can fill an empty last line, and each later one
                // finds the last line filled and adds a new one. Example: one empty line and three
                // model rows end as one reused and two added lines.
                udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                if (((IAdvancedUDOChildBean)udo.WorkingHours).IsRowFilled())
                {
                    udo.WorkingHours.Add();
                    udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                }

                // Only values the model sends are written; unset fields keep whatever the new line
                // holds.
                if (workingHours.U_Day != null)
                {
                    udo.WorkingHours.U_Day = workingHours.U_Day;
                }

                if (workingHours.U_FromTime.HasValue)
                {
                    udo.WorkingHours.U_FromTime = workingHours.U_FromTime.Value;
                }

                if (workingHours.U_ToTime.HasValue)
                {
                    udo.WorkingHours.U_ToTime = workingHours.U_ToTime.Value;
                }

                // Row user-defined fields are written for the current line.
                this.UDFsToUdo(udo.WorkingHours, workingHours, true);
            });
            #endregion WorkingHours

            #region WorkingHoursExceptions

            // A null exception list becomes empty, so only the optional clearing below affects
            // this collection.
            if (model.WorkingHoursExceptions == null)
            {
                model.WorkingHoursExceptions = new List<ResourceCalendarWorkingHoursExceptions>();
            }

            var workingHoursExceptionsMasterBean = ((IAdvancedUDOChildBean)udo.WorkingHoursExceptions).IMasterBean.Childs;

            // Same WithDefauls rule for exception rows.
            if ((bool)!model.WithDefauls)
            {
                var childBeansToDel2 = workingHoursExceptionsMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i);
                foreach (var childBeanIndex in childBeansToDel2)
                {
                    udo.WorkingHoursExceptions.DelRowAtPos(childBeanIndex);
                }
            }

            // Exception rows are appended with the same reuse-or-add step, writing only non-null
            // values.
            model.WorkingHoursExceptions.ForEach(workingHoursExceptions =>
            {
                udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                if (((IAdvancedUDOChildBean)udo.WorkingHoursExceptions).IsRowFilled())
                {
                    udo.WorkingHoursExceptions.Add();
                    udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                }

                if (workingHoursExceptions.U_Date.HasValue)
                {
                    udo.WorkingHoursExceptions.U_Date = workingHoursExceptions.U_Date.Value;
                }

                if (workingHoursExceptions.U_FromTime.HasValue)
                {
                    udo.WorkingHoursExceptions.U_FromTime = workingHoursExceptions.U_FromTime.Value;
                }

                if (workingHoursExceptions.U_ToTime.HasValue)
                {
                    udo.WorkingHoursExceptions.U_ToTime = workingHoursExceptions.U_ToTime.Value;
                }

                if (workingHoursExceptions.U_Remarks != null)
                {
                    udo.WorkingHoursExceptions.U_Remarks = workingHoursExceptions.U_Remarks;
                }

                this.UDFsToUdo(udo.WorkingHoursExceptions, workingHoursExceptions, true);
            });
            #endregion WorkingHoursExceptions

            #region Holidays

            // A null holiday list is treated as empty.
            if (model.Holidays == null)
            {
                model.Holidays = new List<ResourceCalendarHolidays>();
            }

            var holidaysMasterBean = ((IAdvancedUDOChildBean)udo.Holidays).IMasterBean.Childs;

            // Same WithDefauls rule for holiday rows.
            if ((bool)!model.WithDefauls)
            {
                var childBeansToDel3 = holidaysMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i);
                foreach (var childBeanIndex in childBeansToDel3)
                {
                    udo.Holidays.DelRowAtPos(childBeanIndex);
                }
            }

            // Holiday rows are appended the same way, with date and remarks only when present.
            model.Holidays.ForEach(holidays =>
            {
                udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Holidays).IsRowFilled())
                {
                    udo.Holidays.Add();
                    udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                }

                if (holidays.U_Date.HasValue)
                {
                    udo.Holidays.U_Date = holidays.U_Date.Value;
                }

                if (holidays.U_Remarks != null)
                {
                    udo.Holidays.U_Remarks = holidays.U_Remarks;
                }

                this.UDFsToUdo(udo.Holidays, holidays, true);
            });
            #endregion Holidays

            return udo;
        }

        /// <summary>
        /// Same steps as FillNew, but also writes the header's Code, Name, DocEntry, Object,
        /// LogInst and UserSign and each row's U_ParentCode and U_LineNum, all by field name
        /// through the indexer and without null checks.
        /// </summary>
        protected override IResourceCalendar FillNewExtended(IResourceCalendar udo, ResourceCalendar model)
        {
            // These header fields are copied as given, so null model values are written too.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;

            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }

            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }

            // U_ResourceCode is written unconditionally, as in FillNew.
            udo.U_ResourceCode = model.U_ResourceCode;
            this.UDFsToUdo(udo, model, true);

            #region WorkingHours

            if (model.WorkingHours == null)
            {
                model.WorkingHours = new List<ResourceCalendarWorkingHours>();
            }

            var workingHoursMasterBean = ((IAdvancedUDOChildBean)udo.WorkingHours).IMasterBean.Childs;

            // Same WithDefauls rule: existing working hours rows are removed unless the flag is
            // set.
            if ((bool)!model.WithDefauls)
            {
                var childBeansToDel = workingHoursMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i);
                foreach (var childBeanIndex in childBeansToDel)
                {
                    udo.WorkingHours.DelRowAtPos(childBeanIndex);
                }
            }

            model.WorkingHours.ForEach(workingHours =>
            {
                // Reuses an empty last line or adds one before the row is written.
                udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                if (((IAdvancedUDOChildBean)udo.WorkingHours).IsRowFilled())
                {
                    udo.WorkingHours.Add();
                    udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);
                }

                // The row keys are set first and without checks, so a model row with U_LineNum 0
                // writes 0.
                udo.WorkingHours["U_ParentCode"] = workingHours.U_ParentCode;
                udo.WorkingHours["U_LineNum"] = workingHours.U_LineNum;

                if (workingHours.U_Day != null)
                {
                    udo.WorkingHours.U_Day = workingHours.U_Day;
                }

                if (workingHours.U_FromTime.HasValue)
                {
                    udo.WorkingHours.U_FromTime = workingHours.U_FromTime.Value;
                }

                if (workingHours.U_ToTime.HasValue)
                {
                    udo.WorkingHours.U_ToTime = workingHours.U_ToTime.Value;
                }

                this.UDFsToUdo(udo.WorkingHours, workingHours, true);
            });
            #endregion WorkingHours

            #region WorkingHoursExceptions

            if (model.WorkingHoursExceptions == null)
            {
                model.WorkingHoursExceptions = new List<ResourceCalendarWorkingHoursExceptions>();
            }

            var workingHoursExceptionsMasterBean = ((IAdvancedUDOChildBean)udo.WorkingHoursExceptions).IMasterBean.Childs;

            // Existing exception rows are cleared unless WithDefauls is set.
            if ((bool)!model.WithDefauls)
            {
                var childBeansToDel2 = workingHoursExceptionsMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i);
                foreach (var childBeanIndex in childBeansToDel2)
                {
                    udo.WorkingHoursExceptions.DelRowAtPos(childBeanIndex);
                }
            }

            model.WorkingHoursExceptions.ForEach(workingHoursExceptions =>
            {
                udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                if (((IAdvancedUDOChildBean)udo.WorkingHoursExceptions).IsRowFilled())
                {
                    udo.WorkingHoursExceptions.Add();
                    udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);
                }

                // Exception row keys are copied by name before the other fields.
                udo.WorkingHoursExceptions["U_ParentCode"] = workingHoursExceptions.U_ParentCode;
                udo.WorkingHoursExceptions["U_LineNum"] = workingHoursExceptions.U_LineNum;

                if (workingHoursExceptions.U_Date.HasValue)
                {
                    udo.WorkingHoursExceptions.U_Date = workingHoursExceptions.U_Date.Value;
                }

                if (workingHoursExceptions.U_FromTime.HasValue)
                {
                    udo.WorkingHoursExceptions.U_FromTime = workingHoursExceptions.U_FromTime.Value;
                }

                if (workingHoursExceptions.U_ToTime.HasValue)
                {
                    udo.WorkingHoursExceptions.U_ToTime = workingHoursExceptions.U_ToTime.Value;
                }

                if (workingHoursExceptions.U_Remarks != null)
                {
                    udo.WorkingHoursExceptions.U_Remarks = workingHoursExceptions.U_Remarks;
                }

                this.UDFsToUdo(udo.WorkingHoursExceptions, workingHoursExceptions, true);
            });
            #endregion WorkingHoursExceptions

            #region Holidays

            if (model.Holidays == null)
            {
                model.Holidays = new List<ResourceCalendarHolidays>();
            }

            var holidaysMasterBean = ((IAdvancedUDOChildBean)udo.Holidays).IMasterBean.Childs;

            // Existing holiday rows are cleared unless WithDefauls is set.
            if ((bool)!model.WithDefauls)
            {
                var childBeansToDel3 = holidaysMasterBean.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i);
                foreach (var childBeanIndex in childBeansToDel3)
                {
                    udo.Holidays.DelRowAtPos(childBeanIndex);
                }
            }

            model.Holidays.ForEach(holidays =>
            {
                udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                if (((IAdvancedUDOChildBean)udo.Holidays).IsRowFilled())
                {
                    udo.Holidays.Add();
                    udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);
                }

                // Holiday row keys are copied by name, then date and remarks when present.
                udo.Holidays["U_ParentCode"] = holidays.U_ParentCode;
                udo.Holidays["U_LineNum"] = holidays.U_LineNum;

                if (holidays.U_Date.HasValue)
                {
                    udo.Holidays.U_Date = holidays.U_Date.Value;
                }

                if (holidays.U_Remarks != null)
                {
                    udo.Holidays.U_Remarks = holidays.U_Remarks;
                }

                this.UDFsToUdo(udo.Holidays, holidays, true);
            });
            #endregion Holidays

            return udo;
        }
    }
}
