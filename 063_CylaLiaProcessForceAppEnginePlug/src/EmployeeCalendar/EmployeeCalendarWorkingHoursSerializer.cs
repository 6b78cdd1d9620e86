/*
 * Converts weekly working-hour lines of an employee calendar between the API child bean and the
 * plugin model. ToModel copies the day, from and to times, parent code and line number, then the
 * user-defined fields. The three write methods set only the values the model supplies: a non-null
 * day or parent code, and times that have a value. They then call UDFsToUdo. Only FillNewExtended
 * also writes the line number, through the bean's string indexer.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.EmployeeCalendar
{
    public class EmployeeCalendarWorkingHoursSerializer : ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar.EmployeeCalendarWorkingHours, CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar.IEmployeeCalendarWorkingHours>
    {
        public override EmployeeCalendarWorkingHours ToModel(IEmployeeCalendarWorkingHours udoChild)
        {
            // A bean that does not implement IAdvancedUDOChildBean makes this cast null, and
            // reading Parent then throws.
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;

            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar.EmployeeCalendarWorkingHours employeeCalendarWorkingHours = new EmployeeCalendarWorkingHours();
            // The day is copied as is, with no conversion in either direction.
            employeeCalendarWorkingHours.U_Day = udoChild.U_Day;
            // The times are wrapped, so they always have a value in the returned model.
            employeeCalendarWorkingHours.U_FromTime = new System.DateTime?(udoChild.U_FromTime);
            employeeCalendarWorkingHours.U_ToTime = new System.DateTime?(udoChild.U_ToTime);
            employeeCalendarWorkingHours.U_ParentCode = udoChild.U_ParentCode;
            employeeCalendarWorkingHours.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, employeeCalendarWorkingHours);
            return employeeCalendarWorkingHours;
        }

        public override IEmployeeCalendarWorkingHours Update(
          IEmployeeCalendarWorkingHours udoChild,
          EmployeeCalendarWorkingHours model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // A null day in the model leaves the bean's day unchanged, so a partial model updates
            // only the fields it carries.
            if (model.U_Day != null)
                udoChild.U_Day = model.U_Day;
            if (model.U_FromTime.HasValue)
                udoChild.U_FromTime = model.U_FromTime.Value;
            if (model.U_ToTime.HasValue)
                udoChild.U_ToTime = model.U_ToTime.Value;
            if (model.U_ParentCode != null)
                udoChild.U_ParentCode = model.U_ParentCode;
            // User-defined fields are set last, after the fixed fields.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IEmployeeCalendarWorkingHours FillNew(
          IEmployeeCalendarWorkingHours udoChild,
          EmployeeCalendarWorkingHours model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_Day != null)
                udoChild.U_Day = model.U_Day;
            if (model.U_FromTime.HasValue)
                udoChild.U_FromTime = model.U_FromTime.Value;
            if (model.U_ToTime.HasValue)
                udoChild.U_ToTime = model.U_ToTime.Value;
            if (model.U_ParentCode != null)
                udoChild.U_ParentCode = model.U_ParentCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IEmployeeCalendarWorkingHours FillNewExtended(
          IEmployeeCalendarWorkingHours udoChild,
          EmployeeCalendarWorkingHours model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // The line number is set first and without a check; Update and FillNew leave it as the
            // bean already has it.
            udoChild["U_LineNum"] = (object)model.U_LineNum;
            if (model.U_Day != null)
                udoChild.U_Day = model.U_Day;
            if (model.U_FromTime.HasValue)
                udoChild.U_FromTime = model.U_FromTime.Value;
            if (model.U_ToTime.HasValue)
                udoChild.U_ToTime = model.U_ToTime.Value;
            if (model.U_ParentCode != null)
                udoChild.U_ParentCode = model.U_ParentCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
