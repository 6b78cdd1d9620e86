/*
 * Maps a capacity calendar business object, with a header and two child row collections (Resources
 * and Periods), to a plain model and back. ToModel builds a new model from the object. Update
 * merges a model into an existing object, pairing rows by U_LineNum. FillNew and FillNewExtended
 * fill a fresh object from a model. Each child collection works as a cursor: the code moves the
 * current line, then writes properties on the collection itself, so the row edited is whichever
 * line was last selected. Rows are always removed from the highest position down.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar;
using CylaLia.ProcessForce.API.Documents.CapacityCalendar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CapacityCalendar
{
    /// <summary>
    /// The model type comes first in the generic arguments and the business-object interface
    /// second; each override below maps every header field and every field of both row kinds by
    /// hand.
    /// </summary>
    public class CapacityCalendarSerializer : ProcessForceUdoBeanSerializer<Models.Models.CapacityCalendar.CapacityCalendar, ICapacityCalendar>
    {
        /// <summary>
        /// The header is copied whole, system fields included. Child rows are copied in collection
        /// order, and any row whose IsRowFilled returns false is left out, so the model lists only
        /// filled rows.
        /// </summary>
        public override Models.Models.CapacityCalendar.CapacityCalendar ToModel(ICapacityCalendar udo)
        {
            var model = new Models.Models.CapacityCalendar.CapacityCalendar();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_CalCode = udo.U_CalCode;
            model.U_CalName = udo.U_CalName;
            model.U_CalRemarks = udo.U_CalRemarks;

            UDFsToModel(udo, model);

            model.Resources = new List<CapacityCalendarResources>();
            // The `as` cast yields null if a row does not implement IAdvancedUDOChildBean, and
            // calling IsRowFilled on that null throws NullReferenceException. ToList finishes the
            // filtering before the loop starts.
            foreach (var udoResources in udo.Resources.Where(udoResources => (udoResources as API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList())
            {
                var resources = new CapacityCalendarResources();
                // The row is added to the list before its fields are set; it is the same instance,
                // so the fields set afterwards still appear in the model.
                model.Resources.Add(resources);
                resources.LogInst = udoResources.LogInst;
                resources.U_CalCode = udoResources.U_CalCode;
                resources.U_RscCode = udoResources.U_RscCode;
                resources.U_RscRemarks = udoResources.U_RscRemarks;
                resources.U_LineNum = udoResources.U_LineNum;
                UDFsToModel(udoResources, resources);
            }
            model.Periods = new List<CapacityCalendarPeriods>();
            // Same filter as for Resources: rows that report not filled never reach the model.
            foreach (var udoPeriods in udo.Periods.Where(udoPeriods => (udoPeriods as API.Core.IAdvancedUDOChildBean).IsRowFilled()).ToList())
            {
                var periods = new CapacityCalendarPeriods();
                model.Periods.Add(periods);
                periods.U_CalCode = udoPeriods.U_CalCode;
                periods.U_CalPrdCode = udoPeriods.U_CalPrdCode;
                periods.U_StartDate = udoPeriods.U_StartDate;
                periods.U_StartTime = udoPeriods.U_StartTime;
                periods.U_EndDate = udoPeriods.U_EndDate;
                periods.U_EndTime = udoPeriods.U_EndTime;
                periods.U_Availability = udoPeriods.U_Availability;
                periods.U_LineNum = udoPeriods.U_LineNum;
                UDFsToModel(udoPeriods, periods);
            }
            return model;
        }

        /// <summary>
        /// Header fields follow the same null-means-keep rule as the rows. A null Resources or
        /// Periods list on the model is replaced by an empty one, and that then deletes every
        /// existing row of that kind.
        /// </summary>
        public override ICapacityCalendar Update(ICapacityCalendar udo, Models.Models.CapacityCalendar.CapacityCalendar model)
        {
            if (model.U_CalCode != null)
                udo.U_CalCode = model.U_CalCode;
            if (model.U_CalName != null)
                udo.U_CalName = model.U_CalName;
            if (model.U_CalRemarks != null)
                udo.U_CalRemarks = model.U_CalRemarks;

            // Header user fields are copied after the three fixed header fields and before any row
            // work.
            UDFsToUdo(udo, model, true);
            if (model.Resources == null)
                model.Resources = new List<CapacityCalendarResources>();
            // This row set is read once and used twice: first to pick the rows to delete, then to
            // find rows by line number.
            var resourcesMasterBean = (udo.Resources as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when no model row has its U_LineNum, or when it is not filled.
            // Positions are sorted from highest to lowest so that removing one row cannot shift
            // the positions still waiting to be removed. For example, with positions 1 and 3 due
            // for deletion, 3 goes first, and 1 still points at the intended row.
            foreach (var childBean in resourcesMasterBean.Where(childBean =>
              !(model.Resources.Any(resources => (childBean as API.Documents.CapacityCalendar.ICapacityCalendarResources).U_LineNum == resources.U_LineNum)) || !(childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled())
              .Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
                udo.Resources.DelRowAtPos(childBean);
            model.Resources.ForEach(resources =>
            {
                API.Documents.CapacityCalendar.ICapacityCalendarResources udoResources = null;
                if (resources.U_LineNum == 0)
                {
                    udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                    if ((udo.Resources as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Resources.Add();
                        udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                    }
                    // Here the collection itself, now positioned on the target row, serves as the
                    // row to write.
                    udoResources = udo.Resources;
                }
                else
                {
                    // A nonzero line number must match an existing row. If none matches, a
                    // NotFoundException carries the field path and the number that was not found.
                    udoResources = resourcesMasterBean.FirstOrDefault(childBean => (childBean as API.Documents.CapacityCalendar.ICapacityCalendarResources).U_LineNum == resources.U_LineNum)
                      as API.Documents.CapacityCalendar.ICapacityCalendarResources;
                    if (udoResources == null)
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.CapacityCalendar.ICapacityCalendarResources.U_LineNum", $"{resources.U_LineNum}");
                }
                // U_CalCode is written even when it is null, unlike the two fields below, which
                // keep their current value when the model leaves them null.
                udoResources.U_CalCode = resources.U_CalCode;
                if (resources.U_RscCode != null)
                    udoResources.U_RscCode = resources.U_RscCode;
                if (resources.U_RscRemarks != null)
                    udoResources.U_RscRemarks = resources.U_RscRemarks;

                // Row user fields are copied last, onto the same row object the fixed fields went
                // to.
                UDFsToUdo(udoResources, resources, true);
            });
            if (model.Periods == null)
                model.Periods = new List<CapacityCalendarPeriods>();
            var periodsMasterBean = (udo.Periods as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same deletion rule as for Resources: unmatched or unfilled Periods rows go, highest
            // position first.
            foreach (var childBean in periodsMasterBean.Where(childBean =>
              !(model.Periods.Any(periods => (childBean as API.Documents.CapacityCalendar.ICapacityCalendarPeriods).U_LineNum == periods.U_LineNum)) || !(childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled())
              .Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
                udo.Periods.DelRowAtPos(childBean);
            model.Periods.ForEach(periods =>
            {
                API.Documents.CapacityCalendar.ICapacityCalendarPeriods udoPeriods = null;
                // Zero again means append: an empty last row is reused, otherwise a new one is
                // added and selected.
                if (periods.U_LineNum == 0)
                {
                    udo.Periods.SetCurrentLine(udo.Periods.Count - 1);
                    if ((udo.Periods as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Periods.Add();
                        udo.Periods.SetCurrentLine(udo.Periods.Count - 1);
                    }
                    udoPeriods = udo.Periods;
                }
                else
                {
                    // Matching uses the row set captured before the deletions, and a miss throws
                    // NotFoundException naming the Periods line-number field.
                    udoPeriods = periodsMasterBean.FirstOrDefault(childBean => (childBean as API.Documents.CapacityCalendar.ICapacityCalendarPeriods).U_LineNum == periods.U_LineNum)
                      as API.Documents.CapacityCalendar.ICapacityCalendarPeriods;
                    if (udoPeriods == null)
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.CapacityCalendar.ICapacityCalendarPeriods.U_LineNum", $"{periods.U_LineNum}");
                }
                udoPeriods.U_CalCode = periods.U_CalCode;
                // These model fields are nullable. .Value is read only after the null check, so a
                // null leaves the stored value as it is.
                if (periods.U_CalPrdCode != null)
                    udoPeriods.U_CalPrdCode = periods.U_CalPrdCode.Value;
                if (periods.U_StartDate != null)
                    udoPeriods.U_StartDate = periods.U_StartDate.Value;
                if (periods.U_StartTime != null)
                    udoPeriods.U_StartTime = periods.U_StartTime.Value;
                if (periods.U_EndDate != null)
                    udoPeriods.U_EndDate = periods.U_EndDate.Value;
                if (periods.U_EndTime != null)
                    udoPeriods.U_EndTime = periods.U_EndTime.Value;
                if (periods.U_Availability != null)
                    udoPeriods.U_Availability = periods.U_Availability.Value;

                UDFsToUdo(udoPeriods, periods, true);
            });
            return udo;
        }

        /// <summary>
        /// U_CalCode is assigned without a null check, while the other header fields are set only
        /// when non-null. No line numbers or LogInst are written, so the rows get whatever the
        /// object assigns itself.
        /// </summary>
        public override ICapacityCalendar FillNew(ICapacityCalendar udo, Models.Models.CapacityCalendar.CapacityCalendar model)
        {
            udo.U_CalCode = model.U_CalCode;
            if (model.U_CalName != null)
                udo.U_CalName = model.U_CalName;
            if (model.U_CalRemarks != null)
                udo.U_CalRemarks = model.U_CalRemarks;

            UDFsToUdo(udo, model, true);
            if (model.Resources == null)
                model.Resources = new List<CapacityCalendarResources>();
            var resourcesMasterBean = (udo.Resources as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls is read through .Value, so it must hold a value. When it is false, every
            // existing Resources row is removed, highest position first. When it is true, the
            // existing rows stay, and the model rows are written after them, into the last row if
            // it is empty.
            if (!model.WithDefauls.Value)
            {
                foreach (var childBean in resourcesMasterBean.Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
                    udo.Resources.DelRowAtPos(childBean);
            }
            model.Resources.ForEach(resources =>
            {
                // Same append rule as for new rows in Update: an empty last row is filled,
                // otherwise a row is added and selected.
                udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                if ((udo.Resources as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Resources.Add();
                    udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                }
                // U_CalCode is copied as is, null included. The remaining row fields are written
                // only when the model supplies them.
                udo.Resources.U_CalCode = resources.U_CalCode;
                if (resources.U_RscCode != null)
                    udo.Resources.U_RscCode = resources.U_RscCode;
                if (resources.U_RscRemarks != null)
                    udo.Resources.U_RscRemarks = resources.U_RscRemarks;

                UDFsToUdo(udo.Resources, resources, true);
            });
            if (model.Periods == null)
                model.Periods = new List<CapacityCalendarPeriods>();
            var periodsMasterBean = (udo.Periods as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Periods follow the same WithDefauls rule as Resources: false clears the existing
            // rows, true keeps them and appends.
            if (!model.WithDefauls.Value)
            {
                foreach (var childBean in periodsMasterBean.Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
                    udo.Periods.DelRowAtPos(childBean);
            }
            model.Periods.ForEach(periods =>
            {
                // Each model period lands on a fresh or empty last row; no existing filled row is
                // ever overwritten here.
                udo.Periods.SetCurrentLine(udo.Periods.Count - 1);
                if ((udo.Periods as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Periods.Add();
                    udo.Periods.SetCurrentLine(udo.Periods.Count - 1);
                }
                udo.Periods.U_CalCode = periods.U_CalCode;
                if (periods.U_CalPrdCode != null)
                    udo.Periods.U_CalPrdCode = periods.U_CalPrdCode.Value;
                if (periods.U_StartDate != null)
                    udo.Periods.U_StartDate = periods.U_StartDate.Value;
                if (periods.U_StartTime != null)
                    udo.Periods.U_StartTime = periods.U_StartTime.Value;
                if (periods.U_EndDate != null)
                    udo.Periods.U_EndDate = periods.U_EndDate.Value;
                if (periods.U_EndTime != null)
                    udo.Periods.U_EndTime = periods.U_EndTime.Value;
                if (periods.U_Availability != null)
                    udo.Periods.U_Availability = periods.U_Availability.Value;

                UDFsToUdo(udo.Periods, periods, true);
            });
            return udo;
        }

        /// <summary>
        /// Works like FillNew, but also writes the system fields Code, Name, DocEntry, Object,
        /// LogInst and UserSign through the string indexer, so the new object carries the
        /// identifiers the model gives.
        /// </summary>
        protected override ICapacityCalendar FillNewExtended(ICapacityCalendar udo, Models.Models.CapacityCalendar.CapacityCalendar model)
        {
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo.U_CalCode = model.U_CalCode;
            if (model.U_CalName != null)
                udo.U_CalName = model.U_CalName;
            if (model.U_CalRemarks != null)
                udo.U_CalRemarks = model.U_CalRemarks;

            UDFsToUdo(udo, model, true);
            if (model.Resources == null)
                model.Resources = new List<CapacityCalendarResources>();
            var resourcesMasterBean = (udo.Resources as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Rows left in place when WithDefauls is true keep their own line numbers; only the
            // rows appended below take line numbers from the model.
            if (!model.WithDefauls.Value)
            {
                foreach (var childBean in resourcesMasterBean.Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
                    udo.Resources.DelRowAtPos(childBean);
            }
            model.Resources.ForEach(resources =>
            {
                udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                if ((udo.Resources as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Resources.Add();
                    udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                }
                // Resources rows also get LogInst and U_LineNum from the model through the
                // indexer. They are set right after the cursor is placed, so both go to the row
                // about to be filled.
                udo.Resources["LogInst"] = resources.LogInst;
                udo.Resources["U_LineNum"] = resources.U_LineNum;
                udo.Resources.U_CalCode = resources.U_CalCode;
                if (resources.U_RscCode != null)
                    udo.Resources.U_RscCode = resources.U_RscCode;
                if (resources.U_RscRemarks != null)
                    udo.Resources.U_RscRemarks = resources.U_RscRemarks;

                UDFsToUdo(udo.Resources, resources, true);
            });
            if (model.Periods == null)
                model.Periods = new List<CapacityCalendarPeriods>();
            var periodsMasterBean = (udo.Periods as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                foreach (var childBean in periodsMasterBean.Select(i => (i as API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList())
                    udo.Periods.DelRowAtPos(childBean);
            }
            model.Periods.ForEach(periods =>
            {
                udo.Periods.SetCurrentLine(udo.Periods.Count - 1);
                if ((udo.Periods as API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Periods.Add();
                    udo.Periods.SetCurrentLine(udo.Periods.Count - 1);
                }
                // Periods rows get only U_LineNum from the model; no LogInst is written for them.
                udo.Periods["U_LineNum"] = periods.U_LineNum;
                udo.Periods.U_CalCode = periods.U_CalCode;
                if (periods.U_CalPrdCode != null)
                    udo.Periods.U_CalPrdCode = periods.U_CalPrdCode.Value;
                if (periods.U_StartDate != null)
                    udo.Periods.U_StartDate = periods.U_StartDate.Value;
                if (periods.U_StartTime != null)
                    udo.Periods.U_StartTime = periods.U_StartTime.Value;
                if (periods.U_EndDate != null)
                    udo.Periods.U_EndDate = periods.U_EndDate.Value;
                if (periods.U_EndTime != null)
                    udo.Periods.U_EndTime = periods.U_EndTime.Value;
                if (periods.U_Availability != null)
                    udo.Periods.U_Availability = periods.U_Availability.Value;

                // User fields come last for each period, as in the other methods, and the object
                // is returned once both row kinds are done.
                UDFsToUdo(udo.Periods, periods, true);
            });
            return udo;
        }
    }

}
