/*
 * Maps the holiday lines of a calendar template between their UDO child form and a plain model.
 * ToModel copies every field into a new model, line number included. Update and FillNew copy only
 * the model fields that are not null, then the user-defined fields. FillNewExtended does the same
 * as FillNew but first writes the line number.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CalendarTemplate;
using CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.CalendarTemplate
{
    public class CalendarTemplateHolidaysSerializer:ProcessForceUdoChildBeanSerializer<CalendarTemplateHolidays, ICalendarTemplateHolidays>
    {
        public override CalendarTemplateHolidays ToModel(ICalendarTemplateHolidays udoChild)
        {
            // The child must also implement IAdvancedUDOChildBean: otherwise the cast gives null
            // and reading Parent throws NullReferenceException.
            var d = udoChild as API.Core.IAdvancedUDOChildBean;
            var parent = d.Parent;
            var model = new CalendarTemplateHolidays();
            model.U_Date = udoChild.U_Date;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_TemplateCode = udoChild.U_TemplateCode;

            // Only ToModel and FillNewExtended carry U_LineNum; Update and FillNew never write it.
            model.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are read after the standard ones, from the same child seen as
            // IUDOChildBean.
            UDFsToModel(udoChild as API.Core.IUDOChildBean, model);
            return model;
        }
        public override ICalendarTemplateHolidays Update(ICalendarTemplateHolidays udoChild, CalendarTemplateHolidays model)
        {
            var d = udoChild as API.Core.IAdvancedUDOChildBean;
            var parent = d.Parent;
            // A null model field leaves the child's current value alone, so a model with only
            // U_Remarks set changes only the remarks. U_Date is nullable and is unwrapped with
            // Value.
            if (model.U_Date != null)
            {
                udoChild.U_Date = model.U_Date.Value;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_TemplateCode != null)
            {
                udoChild.U_TemplateCode = model.U_TemplateCode;
            }
            UDFsToUdo(udoChild as API.Core.IUDOChildBean, model, true);
            return udoChild;
        }

        /// <summary>
        /// Copies fields the same way as Update, skipping null model fields.
        /// </summary>
        public override ICalendarTemplateHolidays FillNew(ICalendarTemplateHolidays udoChild, CalendarTemplateHolidays model)
        {
            var d = udoChild as API.Core.IAdvancedUDOChildBean;
            var parent = d.Parent;
            if (model.U_Date != null)
            {
                udoChild.U_Date = model.U_Date.Value;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_TemplateCode != null)
            {
                udoChild.U_TemplateCode = model.U_TemplateCode;
            }
            UDFsToUdo(udoChild as API.Core.IUDOChildBean, model, true
                );
            return udoChild;
        }

        protected override ICalendarTemplateHolidays FillNewExtended(ICalendarTemplateHolidays udoChild, CalendarTemplateHolidays model)
        {
            var d = udoChild as API.Core.IAdvancedUDOChildBean;
            var parent = d.Parent;
            // Sets the line number through the string indexer, before the other fields, because
            // FillNew leaves it unset.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_Date != null)
            {
                udoChild.U_Date = model.U_Date.Value;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_TemplateCode != null)
            {
                udoChild.U_TemplateCode = model.U_TemplateCode;
            }
            UDFsToUdo(udoChild as API.Core.IUDOChildBean, model, true);
            return udoChild;
        }
    }
}
