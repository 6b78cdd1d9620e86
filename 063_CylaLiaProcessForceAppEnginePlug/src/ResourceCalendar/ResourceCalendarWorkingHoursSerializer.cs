/*
 * Converts resource calendar working-hours lines in both directions between the API child
 * IResourceCalendarWorkingHours and the plugin model ResourceCalendarWorkingHours. ToModel copies
 * U_Day, the from and to times, U_ParentCode and U_LineNum, then calls UDFsToModel. Update and
 * FillNew write only the day and the two times, each when non-null. FillNewExtended additionally
 * writes U_ParentCode and U_LineNum through the string indexer first. Unlike the exceptions
 * serializer, these lines carry no remarks.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCalendar;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceCalendar
{
    public class ResourceCalendarWorkingHoursSerializer : ProcessForceUdoChildBeanSerializer<ResourceCalendarWorkingHours, IResourceCalendarWorkingHours>
    {
        /// <summary>
        /// Reads every field with no null checks, including the parent code and line number that
        /// only FillNewExtended writes.
        /// </summary>
        public override ResourceCalendarWorkingHours ToModel(IResourceCalendarWorkingHours udoChild)
        {
            // The child must implement IAdvancedUDOChildBean; otherwise the as-cast gives null and
            // reading Parent throws.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new ResourceCalendarWorkingHours();
            model.U_Day = udoChild.U_Day;
            model.U_FromTime = udoChild.U_FromTime;
            model.U_ToTime = udoChild.U_ToTime;
            model.U_ParentCode = udoChild.U_ParentCode;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }
        /// <summary>
        /// Only non-null model values are written, for example U_Day set with both times null
        /// changes only the day.
        /// </summary>
        public override IResourceCalendarWorkingHours Update(IResourceCalendarWorkingHours udoChild, ResourceCalendarWorkingHours model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // U_Day is assigned without a cast, unlike the times, which are unwrapped from
            // nullable DateTime after their null checks.
            if (model.U_Day != null)
                udoChild.U_Day = model.U_Day;
            if (model.U_FromTime != null)
                udoChild.U_FromTime = (DateTime)model.U_FromTime;
            if (model.U_ToTime != null)
                udoChild.U_ToTime = (DateTime)model.U_ToTime;
            // UDFsToUdo runs after the named fields in each writing method.
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
        /// <summary>
        /// FillNew mirrors Update's skip-on-null writes and leaves U_ParentCode and U_LineNum
        /// unset.
        /// </summary>
        public override IResourceCalendarWorkingHours FillNew(IResourceCalendarWorkingHours udoChild, ResourceCalendarWorkingHours model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_Day != null)
                udoChild.U_Day = model.U_Day;
            if (model.U_FromTime != null)
                udoChild.U_FromTime = (DateTime)model.U_FromTime;
            if (model.U_ToTime != null)
                udoChild.U_ToTime = (DateTime)model.U_ToTime;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
        /// <summary>
        /// FillNewExtended writes U_ParentCode and U_LineNum through the indexer with no null
        /// checks, then repeats the FillNew logic.
        /// </summary>
        protected override IResourceCalendarWorkingHours FillNewExtended(IResourceCalendarWorkingHours udoChild, ResourceCalendarWorkingHours model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            udoChild["U_ParentCode"] = model.U_ParentCode;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_Day != null)
                udoChild.U_Day = model.U_Day;
            if (model.U_FromTime != null)
                udoChild.U_FromTime = (DateTime)model.U_FromTime;
            if (model.U_ToTime != null)
                udoChild.U_ToTime = (DateTime)model.U_ToTime;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
