/*
 * Converts resource calendar working-hours exception lines in both directions between the API
 * child IResourceCalendarWorkingHoursExceptions and its plugin model. ToModel copies the date,
 * time range, remarks, U_ParentCode and U_LineNum, then calls UDFsToModel. Update and FillNew
 * write only date, times and remarks, each only when the model value is non-null. FillNewExtended
 * also writes U_ParentCode and U_LineNum through the string indexer first. Every writing method
 * finishes with UDFsToUdo and returns the child it was given.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCalendar;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceCalendar
{
    /// <summary>
    /// UDFsToModel and UDFsToUdo come from the base class, since this class declares neither.
    /// </summary>
    public class ResourceCalendarWorkingHoursExceptionsSerializer : ProcessForceUdoChildBeanSerializer<ResourceCalendarWorkingHoursExceptions, IResourceCalendarWorkingHoursExceptions>
    {
        /// <summary>
        /// No null checks are made when reading, so U_ParentCode and U_LineNum reach the model even
        /// though only FillNewExtended ever writes them back.
        /// </summary>
        public override ResourceCalendarWorkingHoursExceptions ToModel(IResourceCalendarWorkingHoursExceptions udoChild)
        {
            // The as-cast gives null for a child that does not implement IAdvancedUDOChildBean,
            // and reading Parent then throws, so each child passed to any method here must
            // implement it.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new ResourceCalendarWorkingHoursExceptions();
            model.U_Date = udoChild.U_Date;
            model.U_FromTime = udoChild.U_FromTime;
            model.U_ToTime = udoChild.U_ToTime;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_ParentCode = udoChild.U_ParentCode;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }
        /// <summary>
        /// Update patches only the non-null fields, for example a model with U_Date set and both
        /// times null changes the date and leaves the stored from and to times as they were.
        /// </summary>
        public override IResourceCalendarWorkingHoursExceptions Update(IResourceCalendarWorkingHoursExceptions udoChild, ResourceCalendarWorkingHoursExceptions model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // The cast unwraps the nullable DateTime and is safe from InvalidOperationException
            // only because of the preceding null check.
            if (model.U_Date != null)
                udoChild.U_Date = (DateTime)model.U_Date;
            if (model.U_FromTime != null)
                udoChild.U_FromTime = (DateTime)model.U_FromTime;
            if (model.U_ToTime != null)
                udoChild.U_ToTime = (DateTime)model.U_ToTime;
            // Remarks are tested against null only, so an empty string still replaces the stored
            // text.
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
        /// <summary>
        /// FillNew uses the same conditional writes as Update and does not set U_ParentCode or
        /// U_LineNum.
        /// </summary>
        public override IResourceCalendarWorkingHoursExceptions FillNew(IResourceCalendarWorkingHoursExceptions udoChild, ResourceCalendarWorkingHoursExceptions model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_Date != null)
                udoChild.U_Date = (DateTime)model.U_Date;
            if (model.U_FromTime != null)
                udoChild.U_FromTime = (DateTime)model.U_FromTime;
            if (model.U_ToTime != null)
                udoChild.U_ToTime = (DateTime)model.U_ToTime;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
        /// <summary>
        /// FillNewExtended writes U_ParentCode and U_LineNum through the indexer without null
        /// checks, then applies the FillNew logic.
        /// </summary>
        protected override IResourceCalendarWorkingHoursExceptions FillNewExtended(IResourceCalendarWorkingHoursExceptions udoChild, ResourceCalendarWorkingHoursExceptions model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild["U_ParentCode"] = model.U_ParentCode;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_Date != null)
                udoChild.U_Date = (DateTime)model.U_Date;
            if (model.U_FromTime != null)
                udoChild.U_FromTime = (DateTime)model.U_FromTime;
            if (model.U_ToTime != null)
                udoChild.U_ToTime = (DateTime)model.U_ToTime;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
