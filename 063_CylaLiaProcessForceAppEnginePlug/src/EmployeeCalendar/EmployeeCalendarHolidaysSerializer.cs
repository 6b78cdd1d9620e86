/*
 * Converts employee calendar holiday rows between the ProcessForce child-row interface and a plain
 * model object, in both directions. ToModel copies date, remarks, parent code and line number,
 * then user-defined fields through the base class. Update, FillNew and FillNewExtended write model
 * values back onto the given row and return that same row. Of the three, only FillNewExtended sets
 * the line number.
 */
using CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.EmployeeCalendar
{
    public class EmployeeCalendarHolidaysSerializer : ProcessForceUdoChildBeanSerializer<EmployeeCalendarHolidays, IEmployeeCalendarHolidays>
    {
        public override EmployeeCalendarHolidays ToModel(IEmployeeCalendarHolidays udoChild)
        {
            var parent = udoChild as IAdvancedUDOChildBean;
            var parentUdoObjectType = parent.Parent;

            var model = new EmployeeCalendarHolidays();

            // Each field is copied with no null check, so the model mirrors the row's current
            // values.
            model.U_Date = udoChild.U_Date;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_ParentCode = udoChild.U_ParentCode;
            model.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, model);

            return model;
        }

        public override IEmployeeCalendarHolidays Update(IEmployeeCalendarHolidays udoChild, EmployeeCalendarHolidays model)
        {
            var parent = udoChild as IAdvancedUDOChildBean;
            var parentUdoObjectType = parent.Parent;

            // A null model value means leave the row as it is: a model carrying only U_Remarks
            // changes the remarks and keeps the stored date and parent code. U_LineNum is not
            // written here.
            if (model.U_Date.HasValue)
            {
                udoChild.U_Date = model.U_Date.Value;
            }

            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }

            if (model.U_ParentCode != null)
            {
                udoChild.U_ParentCode = model.U_ParentCode;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        public override IEmployeeCalendarHolidays FillNew(IEmployeeCalendarHolidays udoChild, EmployeeCalendarHolidays model)
        {
            var parent = udoChild as IAdvancedUDOChildBean;
            var parentUdoObjectType = parent.Parent;

            // Same partial-copy rule as Update: nulls are skipped, and the line number is not
            // touched.
            if (model.U_Date.HasValue)
            {
                udoChild.U_Date = model.U_Date.Value;
            }

            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }

            if (model.U_ParentCode != null)
            {
                udoChild.U_ParentCode = model.U_ParentCode;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override IEmployeeCalendarHolidays FillNewExtended(IEmployeeCalendarHolidays udoChild, EmployeeCalendarHolidays model)
        {
            var parent = udoChild as IAdvancedUDOChildBean;
            var parentUdoObjectType = parent.Parent;

            // Written through the string indexer with no null check, so the model's line number is
            // always applied, unlike the optional fields below.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_Date.HasValue)
            {
                udoChild.U_Date = model.U_Date.Value;
            }

            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }

            if (model.U_ParentCode != null)
            {
                udoChild.U_ParentCode = model.U_ParentCode;
            }

            // User-defined fields go through the base class after the standard fields.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
