/*
 * Converts calendar-template working-hour child rows between the API child interface and the
 * plugin model. ToModel copies the day, the from and to times, the template code and U_LineNum.
 * Update and FillNew write back only the model fields that are not null. FillNewExtended also
 * writes U_LineNum through the indexer, with no null check.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CalendarTemplate;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Base;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CalendarTemplate
{
    public class CalendarTemplateWorkingHoursSerializer : ProcessForceUdoChildBeanSerializer<CalendarTemplateWorkingHours, ICalendarTemplateWorkingHours>
    {
        /// <summary>
        /// All five fixed fields are read without any skipping, and then UDFsToModel adds the
        /// user-defined fields.
        /// </summary>
        public override CalendarTemplateWorkingHours ToModel(ICalendarTemplateWorkingHours udoChild)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var calendartemplateworkinghoursModel = new CalendarTemplateWorkingHours();

            calendartemplateworkinghoursModel.U_Day = udoChild.U_Day;
            calendartemplateworkinghoursModel.U_FromTime = udoChild.U_FromTime;
            calendartemplateworkinghoursModel.U_ToTime = udoChild.U_ToTime;
            calendartemplateworkinghoursModel.U_TemplateCode = udoChild.U_TemplateCode;
            calendartemplateworkinghoursModel.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, calendartemplateworkinghoursModel);

            return calendartemplateworkinghoursModel;
        }

        /// <summary>
        /// A null model field leaves the child unchanged, so sending only U_ToTime changes that one
        /// field, and U_LineNum is never written here.
        /// </summary>
        public override ICalendarTemplateWorkingHours Update(ICalendarTemplateWorkingHours udoChild, CalendarTemplateWorkingHours model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_Day != null) udoChild.U_Day = model.U_Day;
            // The times are nullable in the model and are unwrapped with .Value only after the
            // check. No check here ensures that U_FromTime comes before U_ToTime.
            if (model.U_FromTime != null) udoChild.U_FromTime = model.U_FromTime.Value;
            if (model.U_ToTime != null) udoChild.U_ToTime = model.U_ToTime.Value;
            if (model.U_TemplateCode != null) udoChild.U_TemplateCode = model.U_TemplateCode;

            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }

        /// <summary>
        /// FillNew has the same body as Update, so fields that the model leaves null keep whatever
        /// value the new child already holds.
        /// </summary>
        public override ICalendarTemplateWorkingHours FillNew(ICalendarTemplateWorkingHours udoChild, CalendarTemplateWorkingHours model)
        {
             IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_Day != null) udoChild.U_Day = model.U_Day;
            if (model.U_FromTime != null) udoChild.U_FromTime = model.U_FromTime.Value;
            if (model.U_ToTime != null) udoChild.U_ToTime = model.U_ToTime.Value;
            if (model.U_TemplateCode != null) udoChild.U_TemplateCode = model.U_TemplateCode;

            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }

        protected override ICalendarTemplateWorkingHours FillNewExtended(ICalendarTemplateWorkingHours udoChild, CalendarTemplateWorkingHours model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // The line number is written by column name without a null check, before the typed
            // fields, so the model's value goes to the child whatever it holds.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_Day != null) udoChild.U_Day = model.U_Day;
            if (model.U_FromTime != null) udoChild.U_FromTime = model.U_FromTime.Value;
            if (model.U_ToTime != null) udoChild.U_ToTime = model.U_ToTime.Value;
            if (model.U_TemplateCode != null) udoChild.U_TemplateCode = model.U_TemplateCode;

            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }
    }
}
