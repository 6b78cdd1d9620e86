/*
 * Moves exception entries of an employee calendar between the API child bean and the plugin model.
 * ToModel copies the date, from and to times, remarks, parent code and line number, then the
 * user-defined fields. Update, FillNew and FillNewExtended write back only dates that have a value
 * and strings that are not null, then call UDFsToUdo. FillNewExtended alone also sets the line
 * number through the indexer.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.EmployeeCalendar
{
    public class EmployeeCalendarWorkingHoursExceptionsSerializer : ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar.EmployeeCalendarWorkingHoursExceptions, CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar.IEmployeeCalendarWorkingHoursExceptions>
    {
        public override EmployeeCalendarWorkingHoursExceptions ToModel(IEmployeeCalendarWorkingHoursExceptions udoChild)
        {
            // The cast must succeed: a bean that does not implement IAdvancedUDOChildBean makes
            // the as-cast null, and reading Parent then throws.
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;

            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar.EmployeeCalendarWorkingHoursExceptions employeeCalendarWorkingHoursExceptions = new EmployeeCalendarWorkingHoursExceptions();
            // The bean's DateTime values are wrapped, so the model's date and times always have a
            // value after ToModel, even a default DateTime.
            employeeCalendarWorkingHoursExceptions.U_Date = new System.DateTime?(udoChild.U_Date);
            employeeCalendarWorkingHoursExceptions.U_FromTime = new System.DateTime?(udoChild.U_FromTime);
            employeeCalendarWorkingHoursExceptions.U_ToTime = new System.DateTime?(udoChild.U_ToTime);
            employeeCalendarWorkingHoursExceptions.U_Remarks = udoChild.U_Remarks;
            // The parent code is copied, and a later Update or FillNew can write it back onto the
            // bean.
            employeeCalendarWorkingHoursExceptions.U_ParentCode = udoChild.U_ParentCode;
            // The line number travels only one way on the Update and FillNew paths.
            employeeCalendarWorkingHoursExceptions.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, employeeCalendarWorkingHoursExceptions);
            return employeeCalendarWorkingHoursExceptions;
        }

        public override IEmployeeCalendarWorkingHoursExceptions Update(
          IEmployeeCalendarWorkingHoursExceptions udoChild,
          EmployeeCalendarWorkingHoursExceptions model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // Each of the three time fields is checked separately, so a model with only U_FromTime
            // set changes that field and leaves the date and U_ToTime as they were.
            if (model.U_Date.HasValue)
                udoChild.U_Date = model.U_Date.Value;
            if (model.U_FromTime.HasValue)
                udoChild.U_FromTime = model.U_FromTime.Value;
            if (model.U_ToTime.HasValue)
                udoChild.U_ToTime = model.U_ToTime.Value;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            // A non-null parent code in the model overwrites the bean's own parent code.
            if (model.U_ParentCode != null)
                udoChild.U_ParentCode = model.U_ParentCode;
            // User-defined fields are applied after the fixed fields, with the same true argument
            // on every write path.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IEmployeeCalendarWorkingHoursExceptions FillNew(
          IEmployeeCalendarWorkingHoursExceptions udoChild,
          EmployeeCalendarWorkingHoursExceptions model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_Date.HasValue)
                udoChild.U_Date = model.U_Date.Value;
            if (model.U_FromTime.HasValue)
                udoChild.U_FromTime = model.U_FromTime.Value;
            if (model.U_ToTime.HasValue)
                udoChild.U_ToTime = model.U_ToTime.Value;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_ParentCode != null)
                udoChild.U_ParentCode = model.U_ParentCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IEmployeeCalendarWorkingHoursExceptions FillNewExtended(
          IEmployeeCalendarWorkingHoursExceptions udoChild,
          EmployeeCalendarWorkingHoursExceptions model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // The line number is written unconditionally and ahead of the other fields, so the new
            // bean gets the model's value as is.
            udoChild["U_LineNum"] = (object)model.U_LineNum;
            if (model.U_Date.HasValue)
                udoChild.U_Date = model.U_Date.Value;
            if (model.U_FromTime.HasValue)
                udoChild.U_FromTime = model.U_FromTime.Value;
            if (model.U_ToTime.HasValue)
                udoChild.U_ToTime = model.U_ToTime.Value;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_ParentCode != null)
                udoChild.U_ParentCode = model.U_ParentCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
